/*
 * Combines SQL condition strings into one condition. Add ANDs a list onto a parent criterion, and
 * Create skips the AND when the parent criterion is null or empty.
 */
using System.Linq;

namespace EvidenceCenter.Base.Db
{
	public static class SqlDetachedCriteria
	{
		public static string Add(string parentCriterion, System.Collections.Generic.IEnumerable<string> criterions)
		{
			// For ["a=1", "b=2"] the fold gives "(a=1)" and then "((a=1)) AND (b=2)". An empty
			// list gives an empty string.
			var joinedCriterions = criterions.Aggregate(string.Empty, 
													   (agg, v)=> 
														   string.IsNullOrEmpty(agg)
														   ?
														   string.Format("({0})", v) 
														   :
														   string.Format("({0}) AND ({1})", agg, v));
			return SqlExpression.And(parentCriterion, joinedCriterions);
		}

		public static string Create(string parentCriterion, string criterion)
		{
			return string.IsNullOrEmpty(parentCriterion) ? criterion : SqlExpression.And(parentCriterion, criterion);
		}

		public static SliceCriterion Create(string parentCriterion, SliceCriterion criterion)
		{
			return string.IsNullOrEmpty(parentCriterion) ? criterion : SliceCriterion.And(parentCriterion, criterion);
		}
	}
}
