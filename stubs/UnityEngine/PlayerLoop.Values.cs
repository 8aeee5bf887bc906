// Part of the plain stand-in for Unity's engine API: the values' static state that PlayerLoop.Reset puts back.
namespace UnityEngine
{
    public static partial class PlayerLoop
    {
        static void ResetValues()
        {
            PlayerPrefs.s_Values.Clear();
            SceneManagement.SceneManager.Reset();
            Handheld.vibrationCount = 0;
        }
    }
}
