/// <summary>
/// Lists the comparison operators a filter expression can apply to a property.
/// </summary>
public enum FilterExpressionOperand
{
	Equals,
	NotEquals,
	Greater,
	GreaterEquals,
	Less,
	LessEquals,
	Contains,
	StartsWith,
	EndsWith,
	PropertyPresent,
	NotEmpty,
	RawSql
}
