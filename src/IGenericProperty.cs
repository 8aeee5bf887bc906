/// <summary>
/// Exposes a read-only propertyName string whose value each implementer decides.
/// </summary>
public interface IGenericProperty
{
	string propertyName
	{
		get;
	}
}
