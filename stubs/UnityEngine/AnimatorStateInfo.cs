// Part of the plain stand-in for Unity's engine API: AnimatorStateInfo.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(int fullPathHash, int shortNameHash, float normalizedTime, float length)
        {
            this.fullPathHash = fullPathHash;
            this.shortNameHash = shortNameHash;
            this.normalizedTime = normalizedTime;
            this.length = length;
        }

        public int fullPathHash { get; }
        public int shortNameHash { get; }
        // Seconds played over the state's length: the fraction is the progress, the integer part the loops.
        public float normalizedTime { get; }
        public float length { get; }
    }
}
