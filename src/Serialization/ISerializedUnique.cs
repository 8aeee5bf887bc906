/*
 * Serialized object identified by a read-only string Guid.
 */
namespace elbeRo.Serialization
{
	public interface ISerializedUnique
	{
		string Guid
		{
			get;
		}
	}
}
