/// <summary>
/// Selects whether filter criteria are joined with logical AND or OR.
/// </summary>
public enum FilterCriterionCombineOperand
{
	And,
	Or,
}
