/*
 * Gives static access to SQL expression builders by forwarding every call to the SqlExpressionEx
 * object of the application's main database instance. The private property reads
 * ApplicationEnvironment.MainDbInstance afresh on each call, so whichever instance is current at
 * that moment does the work. Nothing is cached here. Builders return SqlExpr values, which ToSql
 * renders back to text through the same lookup.
 */
using System.Collections.Generic;
using EvidenceCenter.Base.Db.Expr;

namespace EvidenceCenter.Base.Db
{

    public static class SqlExpressionEx
    {
        /// <summary>
        /// Looked up on every access. If MainDbInstance is replaced, all later calls go to the new
        /// instance.
        /// </summary>
        static SqlExpressionInstanceEx SqlExpressionInstance
        {
            get { return ApplicationEnvironment.MainDbInstance.SqlExpressionEx; }
        }
        public static SqlExpr Null
        {
            get { return SqlExpressionInstance.Null; }
        }

        /// <summary>
        /// Unlike the other builders, it returns the concrete SqlEq type, so callers can keep that
        /// type without a cast.
        /// </summary>
        public static SqlEq Eq(string propName, object rightOp)
        {
            return SqlExpressionInstance.Eq(propName, rightOp);
        }

        public static SqlExpr Not(SqlExpr op)
        {
            return SqlExpressionInstance.Not(op);
        }

        public static SqlExpr Gt(string propName, object value)
        {
            return SqlExpressionInstance.Gt(propName, value);
        }

        /// <summary>
        /// formatCmd defaults to null and is passed through unchanged. Le has no such argument,
        /// while Ge and Lt do.
        /// </summary>
        public static SqlExpr Ge(string propName, object value, string formatCmd = null)
        {
            return SqlExpressionInstance.Ge(propName, value, formatCmd);
        }

        public static SqlExpr Le(string propName, object value)
        {
            return SqlExpressionInstance.Le(propName, value);
        }

        public static SqlExpr Like(string propName, string value, MatchMode matchMode)
        {
            return SqlExpressionInstance.Like(propName, value, matchMode);
        }

        /// <summary>
        /// The overload is chosen at compile time. A List&lt;int&gt; or int[] argument binds here,
        /// while a List&lt;long&gt; binds to the object overload below.
        /// </summary>
        public static SqlExpr In(string propName, IEnumerable<int> values)
        {
            return SqlExpressionInstance.In(propName, values);
        }

        public static SqlExpr In(string propName, object expr)
        {
            return SqlExpressionInstance.In(propName, expr);
        }

        public static SqlExpr IsNotNull(string propName)
        {
            return SqlExpressionInstance.IsNotNull(propName);
        }

        public static SqlExpr IsNull(string propName)
        {
            return SqlExpressionInstance.IsNull(propName);
        }

        public static SqlExpr Lt(string propName, object value, string formatCmd = null)
        {
            return SqlExpressionInstance.Lt(propName, value, formatCmd);
        }

        public static SqlExpr And(SqlExpr leftOp, SqlExpr rightOp)
        {
            return SqlExpressionInstance.And(leftOp, rightOp);
        }

        public static SqlExpr Or(SqlExpr leftOp, SqlExpr rightOp)
        {
            return SqlExpressionInstance.Or(leftOp, rightOp);
        }

        /// <summary>
        /// Rendering uses the current main instance. That may differ from the one that built expr
        /// if MainDbInstance changed between the calls.
        /// </summary>
        public static string ToSql(SqlExpr expr)
        {
            return SqlExpressionInstance.ToSql(expr);
        }
    }
}
