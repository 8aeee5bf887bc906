/*
 * Keeps one pool per exact type in a static dictionary. CreateObject registers the pool the first
 * time it asks for a type. ReturnObject finds the pool by the object's runtime type.
 */
namespace elbeRo.Pooling
{
    public static class ObjectPoolManager
    {
        private static System.Collections.Generic.Dictionary<System.Type, IObjectPool> s_pools = new System.Collections.Generic.Dictionary<System.Type, IObjectPool>();
        
        public static void RegisterPool<T>() where T : IPoolObject, new()
        {
            ObjectPool<T> pool = new ObjectPool<T>();
            // Dictionary.Add throws if T already has a pool, so RegisterPool must run at most once
            // per type.
            s_pools.Add(typeof(T), pool);
        }
        
        public static T CreateObject<T>(System.Action<T> initializer = null) where T : IPoolObject, new()
        {
            System.Type type = typeof(T);
            
            if (!s_pools.ContainsKey(type))
            { 
                RegisterPool<T>(); 
            }
            
            var obj = ((ObjectPool<T>)s_pools[type]).Get();
            
            if (initializer != null)
            {
                initializer(obj);
            }
            
            return obj;
        }

        public static void ReturnObject(object obj)
        {
            if (obj != null)
            {
                IObjectPool pool = null;
                // The lookup uses GetType(), so a subclass of T with no pool of its own is
                // silently dropped, as are null and unregistered objects.
                if (s_pools.TryGetValue(obj.GetType(), out pool))
                {
                    pool.Free(obj);
                }
            }
        }
    }
}
