/*
 * A database of records keyed by their Guid.
 */
using elbeRo.Serialization;

namespace elbeRo.Database
{
	public interface IRuntimeDatabase<RecordType> where RecordType : ISerializedUnique
	{
		int Count { get; }

		bool Add( RecordType record );

		bool Remove( string guid );

		bool TryGetByGUID( string guid, out RecordType record );
	}
}
