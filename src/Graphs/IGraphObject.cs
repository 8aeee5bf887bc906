/*
 * Graph element with a GUID string, an int GuidHash and its Controller.
 */
namespace elbeRo.Graphs
{
	public interface IGraphObject
	{
		string Guid
		{
			get;
		}

		int GuidHash
		{
			get;
		}

		IGraphController Controller
		{
			get;
		}

		void InitGuid();
	}
}
