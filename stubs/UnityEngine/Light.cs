// Part of the plain stand-in for Unity's engine API: Light (its settings).
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float shadowStrength { get; set; } = 1f;
    }
}
