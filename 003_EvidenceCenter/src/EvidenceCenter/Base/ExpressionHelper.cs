/*
 * Builds LINQ expression trees out of parameter-to-constant comparisons and turns them into SQL
 * expression objects and SQL text for the carved data database. Or and And fold several
 * expressions into one left-nested tree. ExpressionToSqlExpression then walks that tree
 * recursively, sending And and Or nodes through BinaryExprToSqlExpr and comparison nodes through
 * ConditionalLogicExprToSqlExpr, and ExpressionToSqlExpressionStr renders the result as text.
 * Every SQL construct comes from the SqlExpressionEx of
 * ApplicationEnvironment.CarvedDataDbInstance, so that instance must be set before any conversion.
 */
using System;
using System.Linq.Expressions;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Base.Db.Expr;


namespace EvidenceCenter.Base
{
	internal static class ExpressionHelper
	{
		private static DatabaseInstance CarvedDataDbInstance
		{
			get
			{
				return ApplicationEnvironment.CarvedDataDbInstance;
			}
		}


		/// <summary>
		/// Read through the environment on every access, so a replaced CarvedDataDbInstance takes
		/// effect at once; a null instance throws here.
		/// </summary>
		private static SqlExpressionInstanceEx SqlExpressionInstanceEx
		{
			get
			{
				return CarvedDataDbInstance.SqlExpressionEx;
			}
		}

		public static string ExpressionToSqlExpressionStr( Expression expr )
		{
			SqlExpr sqlExpr = ExpressionToSqlExpression( expr );
			return SqlExpressionInstanceEx.ToSql( sqlExpr );
		}

		/// <summary>
		/// Node types not listed, such as AndAlso, OrElse, NotEqual or member access, fall to the
		/// default case and yield null; Expression.And and Expression.Or, used by the helpers
		/// below, build exactly the And and Or node types handled here.
		/// </summary>
		public static SqlExpr ExpressionToSqlExpression( Expression expr )
		{
			ExpressionType exprType = expr.NodeType;
			switch ( exprType )
			{
				case ExpressionType.And:
					return BinaryExprToSqlExpr( expr, SqlExpressionInstanceEx.And );
				case ExpressionType.Or:
					return BinaryExprToSqlExpr( expr, SqlExpressionInstanceEx.Or );
				case ExpressionType.GreaterThan:
					return ConditionalLogicExprToSqlExpr( expr, SqlExpressionInstanceEx.Gt );
				case ExpressionType.GreaterThanOrEqual:
					return ConditionalLogicExprToSqlExpr( expr, SqlExpressionInstanceEx.Ge );
				case ExpressionType.LessThan:
					return ConditionalLogicExprToSqlExpr( expr, SqlExpressionInstanceEx.Lt );
				case ExpressionType.LessThanOrEqual:
					return ConditionalLogicExprToSqlExpr( expr, SqlExpressionInstanceEx.Le );
				case ExpressionType.Equal:
					return ConditionalLogicExprToSqlExpr( expr, SqlExpressionInstanceEx.Eq );
				case ExpressionType.Not:
					UnaryExpression unaryExpr = ( UnaryExpression )expr;
					SqlExpr sqlExpr = ExpressionToSqlExpression( unaryExpr.Operand );
					return SqlExpressionInstanceEx.Not( sqlExpr );
				// A constant becomes a SQL object carrying its value, while a parameter below
				// becomes one carrying the parameter's name.
				case ExpressionType.Constant:
					ConstantExpression constantExpr = ( ConstantExpression )expr;
					return new SqlObj( constantExpr.Value, null );
				case ExpressionType.Parameter:
					ParameterExpression parameterExpr = ( ParameterExpression )expr;
					return new SqlObj( parameterExpr.Name, null );
				default:
					return null;
			}
		}

		
		public static Expression Or( params Expression[] expressions )
		{
			return CombineLeftAssociatedBinaryOperation( Expression.Or, expressions );
		}

		public static Expression And( params Expression[] expressions )
		{
			return CombineLeftAssociatedBinaryOperation( Expression.And, expressions );
		}

		/// <summary>
		/// Nests left to right: for [a, b, c] the loop yields op(op(a, b), c). An empty array gives
		/// null and a single expression is returned unchanged.
		/// </summary>
		private static Expression CombineLeftAssociatedBinaryOperation( Func<Expression, Expression, Expression> binaryOperation, params Expression[] expressions )
		{
			if ( expressions.Length == 0 )
				return null;
			Expression combinedExpression = expressions[ 0 ];
			for ( int i = 1; i < expressions.Length; i++ )
			{
				Expression operand1 = combinedExpression;
				Expression operand2 = expressions[ i ];
				combinedExpression = binaryOperation( operand1, operand2 );
			}
			return combinedExpression;
		}

		private static SqlExpr BinaryExprToSqlExpr( Expression expr, Func<SqlExpr, SqlExpr, SqlExpr> toSqlExpr )
		{
			BinaryExpression binExpr = expr as BinaryExpression;
			if ( binExpr == null )
				return null;
			SqlExpr expr1 = ExpressionToSqlExpression( binExpr.Left );
			SqlExpr expr2 = ExpressionToSqlExpression( binExpr.Right );
			return toSqlExpr( expr1, expr2 );
		}

		/// <summary>
		/// Only a comparison written with the parameter on the left and the constant on the right
		/// is converted, passing the parameter name and the constant's value; reversed operands
		/// such as 5 &gt; x give null.
		/// </summary>
		private static SqlExpr ConditionalLogicExprToSqlExpr( Expression expr, Func<string, object, SqlExpr> toSqlExpr )
		{
			BinaryExpression binExpr = ( BinaryExpression )expr;
			if ( binExpr == null )
				return null;
			ParameterExpression paramExpr = binExpr.Left as ParameterExpression;
			if ( paramExpr == null )
				return null;
			ConstantExpression constExpr = binExpr.Right as ConstantExpression;
			if ( constExpr == null )
				return null;
			object value = constExpr.Value;
			string paramName = paramExpr.Name;
			return toSqlExpr( paramName, value );
		}

	}

}
