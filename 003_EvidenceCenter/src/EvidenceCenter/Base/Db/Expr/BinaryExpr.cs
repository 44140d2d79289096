/*
 * Represents a SQL expression with two operand subexpressions, converted from plain objects at
 * construction. Cloning and column renaming both recurse into the left and right sides.
 */
namespace EvidenceCenter.Base.Db.Expr
{
	public abstract class BinaryExpr : SqlExpr
	{
		public SqlExpr Left { get; private set; }
		public SqlExpr Right { get; private set; }

		protected abstract BinaryOperation BinaryOperationType { get; }
		public override SqlExpr Clone()
		{
			var newLeft  = Left.Clone();
			var newRight = Right.Clone();
			// Clone rebuilds the node as SqlAnd or SqlOr from BinaryOperationType, not from the
			// runtime type. Any other value returns null.
			switch (BinaryOperationType) {
				case BinaryOperation.And: return new SqlAnd(newLeft, newRight);
				case BinaryOperation.Or:  return new SqlOr(newLeft, newRight);
			}
			return null;
		}
		public override void PatchSqlColumnName(string oldColumn, string newColumn)
		{
			Left.PatchSqlColumnName(oldColumn, newColumn);
			Right.PatchSqlColumnName(oldColumn, newColumn);
		}

		protected BinaryExpr(object left, object right)
		{
			Left = CreateSqlExrFromObj(left);
			Right = CreateSqlExrFromObj(right);
		}

		protected enum BinaryOperation
		{
			And,
			Or,
		}
	}
}
