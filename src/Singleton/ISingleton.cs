namespace elbeRo.Singleton
{
    /// <summary>
    /// Marks a class that has a single instance.
    /// </summary>
    public interface ISingleton
    {
    }
}
