namespace elbeRo.Singleton
{
    /// <summary>
    /// Plain class singleton, created on first access.
    /// </summary>
    public abstract class AbstractSingleton<T> : ISingleton where T : class, new()
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new T();
                }
                return instance;
            }
        }
    }
}
