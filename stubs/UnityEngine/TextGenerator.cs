// Part of the plain stand-in for Unity's engine API: TextGenerator, the result of laying out a Text.
namespace UnityEngine
{
    public sealed class TextGenerator
    {
        internal TextGenerator(int fontSizeUsedForBestFit)
        {
            this.fontSizeUsedForBestFit = fontSizeUsedForBestFit;
        }

        public int fontSizeUsedForBestFit { get; }
    }
}
