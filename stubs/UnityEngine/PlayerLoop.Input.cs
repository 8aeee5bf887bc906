// Part of the plain stand-in for Unity's engine API: puts the input device and the screen's dpi back on Reset.
namespace UnityEngine
{
    public static partial class PlayerLoop
    {
        static void ResetInput()
        {
            Input.Reset();
            Screen.dpi = 0f;
        }
    }
}
