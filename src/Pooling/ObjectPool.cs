/*
 * Hands out T instances by popping a stack of returned ones, and builds a new T only when the
 * stack is empty.
 */
namespace elbeRo.Pooling
{
    public class ObjectPool<T> : IObjectPool where T : IPoolObject, new()
    {
        private System.Collections.Generic.Stack<T> freeInstances = new System.Collections.Generic.Stack<T>();

        public T Get()
        {
            if (freeInstances.Count > 0) 
            {
                return freeInstances.Pop();
            }
            return new T();
        }

        public void Free(object obj)
        {
            // The cast throws when obj is not a T, before anything is pushed.
            T objAsT = (T)obj;
            freeInstances.Push(objAsT);
            objAsT.OnReturnedToPool();
        }
    }
}
