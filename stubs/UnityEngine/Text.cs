// Part of the plain stand-in for Unity's engine API: Text, a UI Graphic drawing a string in a font (no layout here).
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public Font font { get; set; }

        public bool resizeTextForBestFit { get; set; }

        public int resizeTextMaxSize { get; set; } = 40;

        // Without a layout the text fits at the largest size best fit allows.
        public TextGenerator cachedTextGenerator => new TextGenerator(resizeTextMaxSize);
    }
}
