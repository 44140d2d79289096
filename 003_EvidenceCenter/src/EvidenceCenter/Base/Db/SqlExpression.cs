/*
 * Builds SQL condition strings through the SqlExpression object of
 * ApplicationEnvironment.MainDbInstance, which is looked up on every call, so the text follows
 * whichever main database instance is current. Callers pass a column name and a value; the
 * returned strings are combined with And and Or and handed to query methods such as those of
 * ModelHelper. OperToSql and ModelTimeToSqlTime go to SqlExpressionInstance statically instead of
 * through the main database.
 */
using System;
using System.Collections.Generic;

namespace EvidenceCenter.Base.Db
{
	public static class SqlExpression
	{
		/// <summary>
		/// Maps each filter operand to a function that turns a column name and a value into a
		/// condition string.
		/// </summary>
		public static Dictionary<FilterExpressionOperand, Func<string, object, string>> OperToSql
		{
			get { return SqlExpressionInstance.OperToSql; }
		}

		/// <summary>
		/// The literal SQL keyword text, not a parameter or a null reference.
		/// </summary>
		public static string Null
		{
			get
			{
				return "NULL";
			}
		}

		static DatabaseInstance MainDb
		{
			get
			{
				return ApplicationEnvironment.MainDbInstance;
			}
		}

		public static string Eq(string propName, object rightOp)
		{
			return MainDb.SqlExpression.Eq(propName, rightOp);
		}

		public static string Not(string op)
		{
			return MainDb.SqlExpression.Not(op);
		}

		public static string Gt(string propName, object value)
		{
			return MainDb.SqlExpression.Gt(propName, value);
		}

		public static string Ge(string propName, object value)
		{
			return MainDb.SqlExpression.Ge(propName, value);
		}

		public static string Le(string propName, object value)
		{
			return MainDb.SqlExpression.Le(propName, value);
		}

		public static string Like(string propName, string value, MatchMode matchMode)
		{
			return MainDb.SqlExpression.Like(propName, value, matchMode);
		}

		public static string In(string propName, IEnumerable<int> values)
		{
			return MainDb.SqlExpression.In(propName, values);
		}

		public static string In(string propName, string expression)
		{
			return MainDb.SqlExpression.In(propName, expression);
		}

		public static string IsNotNull(string propName)
		{
			return MainDb.SqlExpression.IsNotNull(propName);
		}

		public static string IsNull(string propName)
		{
			return MainDb.SqlExpression.IsNull(propName);
		}

		public static string Lt(string propName, object value)
		{
			return MainDb.SqlExpression.Lt(propName, value);
		}

		public static string And(string leftOp, string rightOp)
		{
			return MainDb.SqlExpression.And(leftOp, rightOp);
		}

		public static string Or(string leftOp, string rightOp)
		{
			return MainDb.SqlExpression.Or(leftOp, rightOp);
		}

		internal static DateTime? ModelTimeToSqlTime(DateTime unsafeTime)
		{
			return SqlExpressionInstance.ModelTimeToSqlTime(unsafeTime);
		}
	}
}
