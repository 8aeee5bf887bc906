// Part of the plain stand-in for Unity's engine API: MaskableGraphic, a Graphic that masks can clip.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
