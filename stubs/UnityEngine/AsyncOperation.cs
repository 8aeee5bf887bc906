// Part of the plain stand-in for Unity's engine API: AsyncOperation, done by the time it is handed out.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone => true;
        public float progress => 1f;
    }
}
