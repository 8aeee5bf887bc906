/*
 * Free accepts object, so one pool contract fits every pooled type, and value types passed to it
 * are boxed.
 */
namespace elbeRo.Pooling
{
	/// <summary>
	/// The basic object pool is agnostic of the actual object being pooled and simply
	/// provides a single <seealso cref="Free"/> method to allow objects to be freed back into
	/// the pool.
	/// </summary>
	public interface IObjectPool
	{
		void Free( object obj );
	}
}
