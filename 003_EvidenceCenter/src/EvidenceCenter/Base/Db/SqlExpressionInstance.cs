/*
 * Builds SQL condition text for filters, formatting each literal for the engine that the database
 * instance reports. SqlExpressionInstance writes the text directly: every comparison passes its
 * value through FormatValue, which picks quoting, escaping and date conversion from the stored
 * engine. SqlExpressionInstanceEx instead builds a tree of SqlExpr nodes and only turns it into
 * text in ToSql, through ExprToSqlMapping with the instance's SqlExpression. Both builders let
 * empty or null operands drop out of And/Or, so callers can fold optional conditions without
 * checking each one.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using EvidenceCenter.Base.Db.Expr;
using EvidenceCenter.Base.Time;

namespace EvidenceCenter.Base.Db
{
    public sealed class SqlExpressionInstance
    {
        #region Operators to SQL

        /// <summary>
        /// Maps each filter operator to a function of (property, value) that returns condition text
        /// through the static SqlExpression helpers. NotEmpty ignores the value. RawSql ignores the
        /// property and returns the value's text unchanged. Contains, StartsWith and EndsWith call
        /// ToString on the value, so they need a non-null value.
        /// </summary>
        public static readonly Dictionary<FilterExpressionOperand, Func<string, object, string>> OperToSql = new Dictionary<FilterExpressionOperand, Func<string, object, string>> {
            { FilterExpressionOperand.Equals, SqlExpression.Eq },
            { FilterExpressionOperand.NotEquals, (property, val) => SqlExpression.Not(SqlExpression.Eq(property, val)) },
            { FilterExpressionOperand.Greater, SqlExpression.Gt },
            { FilterExpressionOperand.GreaterEquals, SqlExpression.Ge },
            { FilterExpressionOperand.Less, SqlExpression.Lt },
            { FilterExpressionOperand.LessEquals, SqlExpression.Le },
            { FilterExpressionOperand.Contains, (propertyKey, value) => SqlExpression.Like(propertyKey, value.ToString(), MatchMode.Anywhere) },
            { FilterExpressionOperand.NotEmpty, (propertyKey, value) => SqlExpression.And(SqlExpression.IsNotNull(propertyKey), SqlExpression.Not(SqlExpression.Eq(propertyKey, string.Empty))) },
            { FilterExpressionOperand.StartsWith, (propertyKey, value) => SqlExpression.Like(propertyKey, value.ToString(), MatchMode.Start) },
            { FilterExpressionOperand.EndsWith, (propertyKey, value) => SqlExpression.Like(propertyKey, value.ToString(), MatchMode.End) },
            { FilterExpressionOperand.RawSql, (propertyKey, value) => value.ToString() },
        };

        #endregion Operators to SQL

        /// <summary>
        /// Used both as the SQL keyword in IS [NOT] NULL and as the marker string that FormatValue
        /// returns for null values and for dates that ModelTimeToSqlTime rejects.
        /// </summary>
        public const string Null = "NULL";

        /// <summary>
        /// Fixed when the instance is built; it decides the quoting and date format for every
        /// literal.
        /// </summary>
        DbEngine dbEngine;

        public SqlExpressionInstance(DatabaseInstance dbInstance)
        {
            dbEngine = dbInstance.DbEngine;
        }

        /// <summary>
        /// If the formatted value is the NULL marker, this returns an IS NULL test, since "= NULL"
        /// never matches in SQL. Example: a default DateTime formats to NULL, so Eq("D",
        /// default(DateTime)) gives "D IS NULL".
        /// </summary>
        public string Eq(string propName, object rightOp, string command=null)
        {
            string val = FormatValue(rightOp, command);

            // The comparison ignores case, so a command whose output is "null" also becomes IS
            // NULL.
            if (Null.Equals(val, StringComparison.InvariantCultureIgnoreCase))
            {
                return IsNull(propName);
            }

            return string.Format("{0} = {1}", propName, val);
        }

        public string Not(string op)
        {
            return string.Format("NOT ({0})", op);
        }

        public string Gt(string propName, object value, string formatCmd = null)
        {
            return string.Format("{0} > {1}", propName, FormatValue(value, formatCmd));
        }

        public string Ge(string propName, object value, string command = null)
        {
            return string.Format("{0} >= {1}", propName, FormatValue(value, command));
        }

        public string Le(string propName, object value, string command = null)
        {
            return string.Format("{0} <= {1}", propName, FormatValue(value, command));
        }

        /// <summary>
        /// The wildcards are added before quoting. For example, on MsSql, value "ab" with Start
        /// gives "p LIKE N'ab%'", and with Anywhere it gives "p LIKE N'%ab%'".
        /// </summary>
        public string Like(string propName, string value, MatchMode matchMode)
        {
            switch (matchMode)
            {
                case MatchMode.Anywhere:
                    return string.Format("{0} LIKE {1}", propName, FormatValue(string.Format(@"%{0}%", value)));
                case MatchMode.End:
                    return string.Format("{0} LIKE {1}", propName, FormatValue(string.Format(@"%{0}", value)));
                case MatchMode.Start:
                    return string.Format("{0} LIKE {1}", propName, FormatValue(string.Format(@"{0}%", value)));
                default:
                    // Any MatchMode other than these three throws.
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The method group binds to FormatValue(int), so each number is written in invariant
        /// culture without quotes. For example, {1, 2} gives "p IN (1, 2)".
        /// </summary>
        public string In(string propName, IEnumerable<int> values)
        {
            return In(propName, string.Join(", ", values.Select(FormatValue)));
        }

        /// <summary>
        /// The expression text goes inside the parentheses as given, with no formatting.
        /// </summary>
        public string In(string propName, string expression)
        {
            return string.Format("{0} IN ({1})", propName, expression);
        }

        public string IsNotNull(string propName)
        {
            return string.Format("{0} IS NOT {1}", propName, Null);
        }

        public string IsNull(string propName)
        {
            return string.Format("{0} IS {1}", propName, Null);
        }

        public string Lt(string propName, object value, string command = null)
        {
            return string.Format("{0} < {1}", propName, FormatValue(value, command));
        }

        /// <summary>
        /// A null or empty side returns the other side unchanged, so starting from "" and folding
        /// conditions adds no empty parentheses. Each side is parenthesized so that OR inside an
        /// operand keeps its meaning.
        /// </summary>
        public string And(string leftOp, string rightOp)
        {
            if (string.IsNullOrEmpty(leftOp))
            {
                return rightOp;
            }

            if (string.IsNullOrEmpty(rightOp))
            {
                return leftOp;
            }

            return string.Format("({0}) AND ({1})", leftOp, rightOp);
        }

        public string Or(string leftOp, string rightOp)
        {
            if (string.IsNullOrEmpty(leftOp))
            {
                return rightOp;
            }

            if (string.IsNullOrEmpty(rightOp))
            {
                return leftOp;
            }

            return string.Format("({0}) OR ({1})", leftOp, rightOp);
        }

        /// <summary>
        /// MsSql keeps at most three fractional digits and SQLite at most seven. F digits drop
        /// trailing zeros, so 15:30:00.120 becomes "…15:30:00.12". Other engines get an empty
        /// string.
        /// </summary>
        private string FormatDate(DateTime date, DbEngine type)
        {
            switch (type)
            {
                case DbEngine.MsSql:
                    return date.ToString("yyyy-MM-dd HH:mm:ss.FFF", CultureInfo.InvariantCulture);

                case DbEngine.SqlLite:
                    return date.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);

                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Turns a date that ModelTimeToSqlTime rejects into NULL. On MsSql the quoted text is
        /// wrapped in CONVERT(datetime, …, 120) with a space on each side. On any engine other than
        /// SQLite or MsSql it returns an empty string.
        /// </summary>
        private string FormatDate(DateTime date, string openQuote, string closeQuote)
        {
            var outTime = SqlExpressionInstance.ModelTimeToSqlTime(date);
            if (outTime == null)
            {
                return Null;
            }
            var sqlTime = outTime.Value;

            switch (dbEngine)
            {
                case DbEngine.SqlLite:
                    return openQuote + FormatDate(sqlTime, dbEngine) + closeQuote;
                case DbEngine.MsSql:
                    return " CONVERT(datetime, " + openQuote + FormatDate(sqlTime, dbEngine) + closeQuote + ", 120) ";
            }

            return string.Empty;
        }

        private string FormatValue(int v)
        {
            return v.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A non-empty command is a format string in which {0} receives the already formatted
        /// literal. This lets a caller wrap the value in SQL text; null or empty means no wrapping.
        /// </summary>
        private string FormatValue(object value, string command)
        {
            if (!string.IsNullOrEmpty(command))
            {
                return string.Format(command, FormatValue(value));
            }
            return FormatValue(value);
        }

        /// <summary>
        /// Returns null for values at or below SqlDateTime.MinValue, for default(DateTime) and for
        /// TimeHelper.DefaultDateTime. Values at or above SqlDateTime.MaxValue are clamped to it.
        /// The kind is set to Unspecified without converting the clock time, so local and UTC
        /// values keep their digits.
        /// </summary>
        internal static DateTime? ModelTimeToSqlTime(DateTime unsafeTime)
        {
            DateTime emptyDatetime = default(DateTime);

            if (unsafeTime <= SqlDateTime.MinValue.Value || unsafeTime == emptyDatetime || unsafeTime == TimeHelper.DefaultDateTime)
            {
                return null;
            }

            if (unsafeTime >= SqlDateTime.MaxValue.Value)
            {
                unsafeTime = SqlDateTime.MaxValue.Value;
            }

            return DateTime.SpecifyKind(unsafeTime, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// Order matters: null is checked first, then bool becomes 1/0, enums become their integer
        /// value, and dates go to FormatDate. Strings are quoted, and anything else is written with
        /// invariant culture, so decimals always use a dot.
        /// </summary>
        private string FormatValue(object v)
        {
            var querySuffix = string.Empty;
            var queryPrefix = string.Empty;

            // SQLite literals are 'x'. MsSql literals use the N'x' Unicode prefix. Other engines
            // get no quotes at all.
            if (dbEngine == DbEngine.SqlLite)
            {
                queryPrefix = querySuffix = "'";
            }
            else if (dbEngine == DbEngine.MsSql)
            {
                queryPrefix = "N'";
                querySuffix = "'";
            }

            if (v == null)
            {
                return Null;
            }
            if (v is bool)
            {
                if ((bool)v)
                {
                    return "1";
                }

                return "0";
            }
            if (v is Enum)
            {
                return ((int)v).ToString();
            }
            if (v is DateTime)
            {
                return FormatDate((DateTime)v, queryPrefix, querySuffix);
            }
            if (v is string)
            {
                string openQuoteReplacement = "";
                string closeQuoteRecplacement = "";

                if (dbEngine == DbEngine.SqlLite)
                {
                    openQuoteReplacement = "'";
                    closeQuoteRecplacement = "''";
                }
                else if (dbEngine == DbEngine.MsSql)
                {
                    openQuoteReplacement = "'";
                    closeQuoteRecplacement = "''";
                }

                // On both known engines, each single quote is doubled. For example, O'Neil becomes
                // N'O''Neil' on MsSql.
                string escapedString = v.ToString()
                    .Replace(openQuoteReplacement, closeQuoteRecplacement);
                return queryPrefix + escapedString + querySuffix;
            }

            return string.Format(CultureInfo.InvariantCulture, "{0}", v);
        }
    }

    /// <summary>
    /// Collects conditions as SqlExpr objects instead of text, so the engine-specific formatting
    /// happens only once, in ToSql.
    /// </summary>
    public class SqlExpressionInstanceEx
    {
        readonly DatabaseInstance dbInstance;

        public SqlExpressionInstanceEx(DatabaseInstance databaseInstance)
        {
            dbInstance = databaseInstance;
        }

        /// <summary>
        /// Each read creates a new SqlNull node.
        /// </summary>
        public Expr.SqlExpr Null
        {
            get { return new SqlNull(); }
        }

        public SqlEq Eq(string propName, object rightOp)
        {
            return new SqlEq(propName, rightOp);
        }

        public SqlExpr Not(SqlExpr op)
        {
            return new SqlNot(op);
        }

        public SqlExpr Gt(string propName, object value)
        {
            return new SqlGt(propName, value);
        }

        public SqlExpr Ge(string propName, object value)
        {
            return Ge(propName, value, null);
        }

        public SqlExpr Ge(string propName, object value, string formatCmd)
        {
            return new SqlGe(propName, value, formatCmd);
        }

        public SqlExpr Le(string propName, object value)
        {
            return new SqlLe(propName, value);
        }

        public SqlExpr Like(string propName, string value, MatchMode matchMode)
        {
            return new SqlLike(propName, value, matchMode);
        }

        /// <summary>
        /// A null input returns null, and And/Or then drop it, so an absent list adds no condition.
        /// </summary>
        public SqlExpr In(string propName, IEnumerable<int> values)
        {
            if (values == null)
            {
                return null;
            }
            return new SqlIn(propName, values);
        }

        public SqlExpr In(string propName, object expr)
        {
            if (expr == null)
            {
                return null;
            }
            return new SqlIn(propName, expr);
        }

        public SqlExpr IsNotNull(string propName)
        {
            return new SqlIsNotNull(propName);
        }

        public SqlExpr IsNull(string propName)
        {
            return new SqlIsNull(propName);
        }

        public SqlExpr Lt(string propName, object value)
        {
            return Lt(propName, value, null);
        }

        public SqlExpr Lt(string propName, object value, string formatCmd)
        {
            return new SqlLt(propName, value, formatCmd);
        }

        /// <summary>
        /// A null side returns the other side. When both are null, the result is null.
        /// </summary>
        public SqlExpr And(SqlExpr leftOp, SqlExpr rightOp)
        {
            if (rightOp == null)
            {
                return leftOp;
            }
            if (leftOp == null)
            {
                return rightOp;
            }
            return new SqlAnd(leftOp, rightOp);
        }

        public SqlExpr Or(SqlExpr leftOp, SqlExpr rightOp)
        {
            if (rightOp == null)
            {
                return leftOp;
            }
            if (leftOp == null)
            {
                return rightOp;
            }
            return new SqlOr(leftOp, rightOp);
        }

        /// <summary>
        /// Turns the whole tree into SQL text through ExprToSqlMapping, using the SqlExpression of
        /// the database instance given at construction.
        /// </summary>
        public string ToSql(SqlExpr expr)
        {
            return new Expr.ExprToSqlMapping(dbInstance.SqlExpression).ToSql(expr);
        }
    }
}
