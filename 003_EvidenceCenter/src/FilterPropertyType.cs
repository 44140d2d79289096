/// <summary>
/// Value types a filtered property can have, each with an explicit numeric value.
/// </summary>
public enum FilterPropertyType
{
	Real = 0,
	Integer = 1,
	DateTime = 2,
	Boolean = 3,
	Enum = 4,
	String = 5,
	Long = 6,
	NotTyped = 7
}
