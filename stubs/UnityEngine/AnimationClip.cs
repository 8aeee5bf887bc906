// Part of the plain stand-in for Unity's engine API: AnimationClip (its length and the average root motion speed that its curves would give).
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        [SerializeField] float m_Length = 1f;
        [SerializeField] Vector3 m_AverageSpeed;

        public float length => m_Length;

        // Local-space speed of the root motion, in units per second.
        public Vector3 averageSpeed => m_AverageSpeed;
    }
}
