/*
 * Callback a pooled object receives when it goes back into its pool.
 */
namespace elbeRo.Pooling
{
	public interface IPoolObject
	{
		void OnReturnedToPool();
	}
}
