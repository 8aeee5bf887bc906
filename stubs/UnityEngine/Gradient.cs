// Part of the plain stand-in for Unity's engine API: Gradient, colour and alpha keys blended linearly over time 0..1
// (white and opaque when new).
using System;

namespace UnityEngine
{
    [Serializable]
    public class Gradient
    {
        [SerializeField] GradientColorKey[] m_ColorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        [SerializeField] GradientAlphaKey[] m_AlphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        // Keys in order of time.
        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            m_ColorKeys = (GradientColorKey[])colorKeys.Clone();
            m_AlphaKeys = (GradientAlphaKey[])alphaKeys.Clone();
        }

        public Color Evaluate(float time)
        {
            Color color = Blend(m_ColorKeys.Length, i => m_ColorKeys[i].time, i => m_ColorKeys[i].color, time);
            color.a = Blend(m_AlphaKeys.Length, i => m_AlphaKeys[i].time, i => new Color(0f, 0f, 0f, m_AlphaKeys[i].alpha), time).a;
            return color;
        }

        static Color Blend(int count, Func<int, float> timeOf, Func<int, Color> valueOf, float time)
        {
            if (time <= timeOf(0)) return valueOf(0);
            for (int i = 1; i < count; i++)
            {
                if (time <= timeOf(i)) return Color.Lerp(valueOf(i - 1), valueOf(i), (time - timeOf(i - 1)) / (timeOf(i) - timeOf(i - 1)));
            }
            return valueOf(count - 1);
        }
    }
}
