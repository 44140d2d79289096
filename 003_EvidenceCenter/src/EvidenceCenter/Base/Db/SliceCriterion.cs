/*
 * Builds parameterized SQL WHERE fragments, each a text expression paired with the DbParameter
 * objects it refers to. Eq, Gt and Lt ask the main database's query formatter for a parameter and
 * put that parameter's name into the text, while IsNull adds no parameter. And and Or wrap both
 * sides in parentheses and merge their parameter lists. Nested calls therefore yield one
 * expression whose parameters travel with it.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using EvidenceCenter.Base;

namespace EvidenceCenter.Base.Db
{
    public class SliceCriterion
    {
        #region Properties

        /// <summary>
        /// Starts empty. The sequence constructor replaces it with its own list, which is allowed
        /// for a readonly field inside a constructor.
        /// </summary>
        private readonly List<DbParameter> parameters = new List<DbParameter>();

        private string expression;

        public string WhereExpr
        {
            get { return expression; }
        }

        /// <summary>
        /// Returns the live list, not a copy. Adding to it changes this criterion, and also any And
        /// or Or result that handed back this same instance.
        /// </summary>
        public List<DbParameter> Parameters
        {
            get { return parameters; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// A null dbParam leaves the list empty, which is the form used for text without
        /// placeholders, such as IsNull.
        /// </summary>
        public SliceCriterion(string parameteredExpr, DbParameter dbParam = null)
        {
            expression = parameteredExpr;
            if (dbParam != null)
            {
                parameters.Add(dbParam);
            }
        }

        /// <summary>
        /// ToList copies the sequence, so a Union result from And or Or is enumerated once here. A
        /// null sequence keeps the empty list.
        /// </summary>
        public SliceCriterion(string parameteredExpr, IEnumerable<DbParameter> dbParams)
        {
            expression = parameteredExpr;
            if (dbParams != null)
            {
                parameters = dbParams.ToList();
            }
        }

        #endregion

        #region operations

        /// <summary>
        /// paramName serves both as the column text and as the name given to CreateParameter. For
        /// Eq("Age", 30) the text is "Age = " followed by the ParameterName the formatter chose,
        /// and 30 travels in the parameter rather than in the SQL.
        /// </summary>
        public static SliceCriterion Eq(string paramName, object value)
        {
            DbParameter parmeter = ApplicationEnvironment.MainDbInstance.SqlQueryFormater.CreateParameter(paramName, value);
            return new SliceCriterion(string.Format("{0} = {1}", paramName, parmeter.ParameterName), parmeter);
        }

        /// <summary>
        /// Carries no parameter, and the column name is written into the SQL exactly as given.
        /// </summary>
        public static SliceCriterion IsNull(string propName)
        {
            return new SliceCriterion(string.Format("{0} IS {1}", propName, SqlExpression.Null));
        }

        /// <summary>
        /// Wraps a raw expression string as a criterion with no parameters. A null or empty string
        /// returns rightOp unchanged, and a null rightOp returns just the wrapped string.
        /// </summary>
        public static SliceCriterion And(string leftOp, SliceCriterion rightOp)
        {
            if (string.IsNullOrEmpty(leftOp))
            {
                return rightOp;
            }

            var op1 = new SliceCriterion(leftOp);

            if (rightOp == null)
            {
                return op1;
            }

            return And(op1, rightOp);
        }

        /// <summary>
        /// A null on either side returns the other operand itself, not a copy, so And(null, null)
        /// is null. When both are present the text becomes "(L) AND (R)". Union drops parameters
        /// that occur in both lists under the default equality comparer and keeps the left ones
        /// first.
        /// </summary>
        public static SliceCriterion And(SliceCriterion leftOp, SliceCriterion rightOp)
        {
            if (leftOp == null)
            {
                return rightOp;
            }

            if (rightOp == null)
            {
                return leftOp;
            }

            string expr = string.Format("({0}) AND ({1})", leftOp.expression, rightOp.expression);
            var parms = leftOp.parameters.Union(rightOp.parameters);
            return new SliceCriterion(expr, parms);
        }

        /// <summary>
        /// Uses the same null handling and parameter merge as And, joined with OR. The parentheses
        /// keep each side's own grouping intact.
        /// </summary>
        public static SliceCriterion Or(SliceCriterion leftOp, SliceCriterion rightOp)
        {
            if (leftOp == null)
            {
                return rightOp;
            }

            if (rightOp == null)
            {
                return leftOp;
            }

            string expr = string.Format("({0}) OR ({1})", leftOp.expression, rightOp.expression);
            var parms = leftOp.parameters.Union(rightOp.parameters);
            return new SliceCriterion(expr, parms);
        }

        /// <summary>
        /// Same shape as Eq but with the &gt; operator. Lt below differs only in using &lt;.
        /// </summary>
        public static SliceCriterion Gt(string paramName, object value)
        {
            DbParameter parameter = ApplicationEnvironment.MainDbInstance.SqlQueryFormater.CreateParameter(paramName, value);
            return new SliceCriterion(string.Format("{0} > {1}", paramName, parameter.ParameterName), parameter);
        }

        public static SliceCriterion Lt(string paramName, object value)
        {
            DbParameter parameter = ApplicationEnvironment.MainDbInstance.SqlQueryFormater.CreateParameter(paramName, value);
            return new SliceCriterion(string.Format("{0} < {1}", paramName, parameter.ParameterName), parameter);
        }

        #endregion
    }
}
