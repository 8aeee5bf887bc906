// Part of the plain stand-in for Unity's engine API: Image, a UI Graphic showing a sprite, filled by fillAmount.
namespace UnityEngine.UI
{
    public partial class Image : MaskableGraphic
    {
        float m_FillAmount = 1f;

        public float fillAmount
        {
            get => m_FillAmount;
            set => m_FillAmount = Mathf.Clamp01(value);
        }
    }
}
