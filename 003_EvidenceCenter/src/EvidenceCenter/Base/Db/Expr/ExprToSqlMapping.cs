/*
 * Turns a tree of SqlExpr nodes into SQL text by walking it recursively and handing each operator
 * to a SqlExpressionInstance supplied at construction. ToSqlInternal tries the node handlers in
 * turn, and the first one that recognises the node type produces the result. And, Or, Not and Like
 * convert their operands through ToSql first, so the processor receives finished fragments.
 * Comparison handlers unwrap a SqlObj operand into its raw value and format command and leave
 * rendering of the value to the processor. UnaryExpr wraps any non-expression operand in a SqlObj,
 * so its Value is never null, and nodes can be cloned or have a column renamed throughout a tree.
 */
using System.Collections.Generic;

namespace EvidenceCenter.Base.Db.Expr   {
    public sealed class ExprToSqlMapping    {

        /// <summary>
        /// Builds the SQL for each operator; this class decides only which of its methods to call
        /// and with which operands.
        /// </summary>
        readonly SqlExpressionInstance processor;

        public ExprToSqlMapping( SqlExpressionInstance processor )  {
            this.processor = processor;
        }

        /// <summary>
        /// Only a string result counts. A raw value, such as a bare SqlObj yields, or an
        /// unrecognised node comes back as null.
        /// </summary>
        public string ToSql( SqlExpr expr ) {
            var r = ToSqlInternal( expr );
            if ( r == null ) return null;
            if ( r is string ) return ( string )r;
            return null;
        }

        /// <summary>
        /// Returns object rather than string because a SqlObj node gives its raw value, which the
        /// comparison handlers pass on unformatted.
        /// </summary>
        object ToSqlInternal( SqlExpr expr ) {
            if ( expr == null )
                return null;
            object r;
            // Each handler reports false for node types it does not handle, so the first true ends
            // the chain; a type that none of them matches gives null.
            if ( ProcessOr( expr, out r ) ||
                ProcessAnd( expr, out r ) ||
                ProcessIn( expr, out r ) ||
                ProcessLike( expr, out r ) ||
                ProcessObj( expr, out r ) ||
                ProcessEq( expr, out r ) ||
                ProcessLt( expr, out r ) ||
                ProcessLe( expr, out r ) ||
                ProcessGt( expr, out r ) ||
                ProcessGe( expr, out r ) ||
                ProcessIsNotNull( expr, out r ) ||
                ProcessIsNull( expr, out r ) ||
                ProcessNot( expr, out r ) ||
                ProcessNull( expr, out r ) )
                return r;

            return null;
        }

        bool ProcessOr( SqlExpr expr, out object result ) {
            SqlOr sqlOr = ( SqlOr )( expr as SqlOr );
            if ( sqlOr == null ) {
                result = null;
                return false;
            }
            // Both sides are converted first. For example, SqlOr(SqlEq("A",1), SqlEq("B",2))
            // becomes processor.Or applied to the two Eq fragments.
            result = processor.Or( ToSql( sqlOr.Left ), ToSql( sqlOr.Right ) );
            return true;
        }

        bool ProcessAnd( SqlExpr expr, out object result ) {
            SqlAnd sqlAnd = ( SqlAnd )( expr as SqlAnd );
            if ( sqlAnd == null ) {
                result = null;
                return false;
            }
            // Same scheme as Or: each operand becomes text through ToSql before the processor
            // joins them.
            result = processor.And( ToSql( sqlAnd.Left ), ToSql( sqlAnd.Right ) );
            return true;
        }

        bool ProcessIn( SqlExpr expr, out object result ) {
            var sqlIn = expr as SqlIn;
            if ( sqlIn == null ) {
                result = null;
                return false;
            }
            // Only a SqlObj holding a sequence of ints or a string is turned into an IN clause.
            // Other payloads still count as handled but give null.
            var obj = sqlIn.Value as SqlObj;
            if ( obj == null ) {
                result = null;
                return false;
            }
            var val = obj.Obj;
            if ( val is IEnumerable<int> )
                result = processor.In( sqlIn.ColumnName, ( IEnumerable<int> )val );
            else if ( val is string )
                result = processor.In( sqlIn.ColumnName, ( string )val );
            else
                result = null;

            return true;
        }

        bool ProcessLike( SqlExpr expr, out object result ) {
            var like = expr as SqlLike;
            if ( like == null ) {
                result = null;
                return false;
            }
            // The pattern goes through ToSql, so a SqlObj holding a string yields that string,
            // while any other raw value gives null.
            result = processor.Like( like.ColumnName, ToSql( like.Value ), like.MatchMode );
            return true;
        }

        bool ProcessObj( SqlExpr expr, out object result ) {
            SqlObj obj = ( SqlObj )( expr as SqlObj );
            if ( obj == null ) {
                result = null;
                return false;
            }
            // Hands back the raw payload unconverted; callers that need SQL text filter it through
            // ToSql.
            result = obj.Obj;
            return true;
        }

        /// <summary>
        /// Variant that also hands out the format command carried by the value node.
        /// </summary>
        bool ProcessObj( SqlExpr expr, out object result, out string formatCmd ) {
            SqlObj obj = ( SqlObj )( expr as SqlObj );
            if ( obj == null ) {
                result = null;
                formatCmd = null;
                return false;
            }
            result = obj.Obj;
            formatCmd = obj.FormatCmd;
            return true;
        }

        bool ProcessExprRightValue( SqlExpr valueExpr, out object result, out string formatCmd ) {
            // A SqlObj operand gives its raw value and format command. Any other operand, such as
            // a nested expression or SqlNull, is converted recursively and has no format command.
            if ( ProcessObj( valueExpr, out result, out formatCmd ) )
                return true;
            result = ToSqlInternal( valueExpr );
            formatCmd = null;
            return true;
        }

        bool ProcessEq( SqlExpr expr, out object result ) {
            SqlEq sqlEq = ( SqlEq )( expr as SqlEq );
            if ( ( sqlEq == null ) ) {
                result = null;
                return false;
            }
            string formatCmd;
            object processedVal;
            if ( !ProcessExprRightValue( sqlEq.Value, out processedVal, out formatCmd ) ) {
                result = null;
                return false;
            }
            
            // For SqlEq("CaseId", 3) the value node is a SqlObj, so processor.Eq receives
            // "CaseId", 3 and a null format command.
            result = processor.Eq( sqlEq.ColumnName, processedVal, formatCmd );
            return true;
        }

        bool ProcessGe( SqlExpr expr, out object result ) {
            SqlGe sqlGe = ( SqlGe )( expr as SqlGe );
            if ( ( sqlGe == null ) ) {
                result = null;
                return false;
            }
            string formatCmd;
            object processedVal;
            if ( !ProcessExprRightValue( sqlGe.Value, out processedVal, out formatCmd ) ) {
                result = null;
                return false;
            }

            // Same path as Eq; a format command given to the SqlGe constructor reaches the
            // processor here.
            result = processor.Ge( sqlGe.ColumnName, processedVal, formatCmd );
            return true;
        }

        bool ProcessGt( SqlExpr expr, out object result ) {
            SqlGt sqlGt = ( SqlGt )( expr as SqlGt );
            if ( ( sqlGt == null ) ) {
                result = null;
                return false;
            }
            string formatCmd;
            object processedVal;
            if ( !ProcessExprRightValue( sqlGt.Value, out processedVal, out formatCmd ) ) {
                result = null;
                return false;
            }

            result = processor.Gt( sqlGt.ColumnName, processedVal, formatCmd );
            return true;
        }

        bool ProcessLe( SqlExpr expr, out object result ) {
            SqlLe sqlLe = ( SqlLe )( expr as SqlLe );
            if ( ( sqlLe == null ) ) {
                result = null;
                return false;
            }
            string formatCmd;
            object processedVal;
            if ( !ProcessExprRightValue( sqlLe.Value, out processedVal, out formatCmd ) ) {
                result = null;
                return false;
            }

            result = processor.Le( sqlLe.ColumnName, processedVal, formatCmd );
            return true;
        }

        bool ProcessLt( SqlExpr expr, out object result ) {
            SqlLt sqlLt = ( SqlLt )( expr as SqlLt );
            if ( ( sqlLt == null ) ) {
                result = null;
                return false;
            }
            string formatCmd;
            object processedVal;
            if ( !ProcessExprRightValue( sqlLt.Value, out processedVal, out formatCmd ) ) {
                result = null;
                return false;
            }

            result = processor.Lt( sqlLt.ColumnName, processedVal, formatCmd );
            return true;
        }

        bool ProcessIsNotNull( SqlExpr expr, out object result ) {
            var isNotNull = expr as SqlIsNotNull;
            if ( isNotNull == null ) {
                result = null;
                return false;
            }
            // Needs only the column; the SqlObj(null) these nodes carry as Value is not consulted.
            result = processor.IsNotNull( isNotNull.ColumnName );
            return true;
        }

        bool ProcessIsNull( SqlExpr expr, out object result ) {
            var isNull = expr as SqlIsNull;
            if ( isNull == null ) {
                result = null;
                return false;
            }
            result = processor.IsNull( isNull.ColumnName );
            return true;
        }

        bool ProcessNot( SqlExpr expr, out object result ) {
            SqlNot not = ( SqlNot )( expr as SqlNot );
            if ( not == null ) {
                result = null;
                return false;
            }
            // The inner expression is converted to text first, then negated by the processor.
            result = processor.Not( ToSql( not.Value ) );
            return true;
        }

        private bool ProcessNull( SqlExpr expr, out object result ) {
            if ( !( expr is SqlNull ) ) {
                result = null;
                return false;
            }
            // A SqlNull node maps straight to the literal without involving the processor.
            result = "NULL";
            return true;
        }
    }

    /// <summary>
    /// Conjunction of two operands, which the base holds and ProcessAnd reads as Left and Right.
    /// </summary>
    public class SqlAnd : BinaryExpr {
        public SqlAnd( object leftOp, object rightOp )
            : base( leftOp, rightOp ) {
        }
        protected override BinaryOperation BinaryOperationType {
            get { return BinaryOperation.And; }
        }
    }

    public class SqlEq : UnaryExpr {
        public SqlEq( string columnName, object value )
            : base( columnName, value ) {
        }

        protected override UnaryOperation UnaryOperationType {
            get { return UnaryOperation.Eq; }
        }
    }

    /// <summary>
    /// Base of the expression tree. Every node can be cloned, and nodes with a column name can have
    /// it renamed throughout a tree.
    /// </summary>
    public abstract class SqlExpr   {

        public abstract SqlExpr Clone( );
        public virtual void PatchSqlColumnName( string oldColumn, string newColumn ) {
        }
        protected SqlExpr CreateSqlExrFromObj( object obj, string formatCmd = null ) {
            // An operand that is already an expression is kept as it is, and formatCmd is ignored;
            // anything else, including null, is wrapped in a SqlObj.
            if ( obj is SqlExpr )
                return ( SqlExpr )( obj );
            else
                return new SqlObj( obj, formatCmd );
        }
    }

    public class SqlGe : UnaryExpr {
        /// <summary>
        /// One of the two comparisons whose constructor accepts a format command; it is stored on
        /// the SqlObj that wraps the value.
        /// </summary>
        public SqlGe( string propName, object value, string formatCmd )
            : base( propName, value, formatCmd ) {
        }

        protected override UnaryOperation UnaryOperationType {
            get { return UnaryOperation.Ge; }
        }
    }

    public class SqlGt : UnaryExpr {
        public SqlGt( string propName, object value )
            : base( propName, value ) {
        }

        protected override UnaryOperation UnaryOperationType {
            get { return UnaryOperation.Gt; }
        }

    }

    public class SqlIn : UnaryExpr {
        public SqlIn( string propName, object value )
            : base( propName, value ) {
        }

        protected override UnaryOperation UnaryOperationType {
            get { return UnaryOperation.In; }
        }

    }

    public class SqlIsNotNull : UnaryExpr    {

        public SqlIsNotNull( string propName )
            : base( propName, null )  {
        }

        protected override UnaryOperation UnaryOperationType {
            get { return UnaryOperation.IsNotNull; }
        }

    }

    public class SqlIsNull : UnaryExpr  {

        public SqlIsNull( string propName )
            : base( propName, null ) {
        }

        protected override UnaryOperation UnaryOperationType {
            get { return UnaryOperation.IsNull; }
        }

    }

    public class SqlLe : UnaryExpr {
        public SqlLe( string propName, object value )
            : base( propName, value ) {
        }

        protected override UnaryOperation UnaryOperationType {
            get { return UnaryOperation.Le; }
        }

    }

    public class SqlLike : UnaryExpr   {
        /// <summary>
        /// Passed unchanged to processor.Like and copied when the node is cloned.
        /// </summary>
        public MatchMode  MatchMode { get; set; }
        public SqlLike( string propName, object value, MatchMode matchMode )
            : base( propName, value ) {
            this.MatchMode = matchMode;
        }

        protected override UnaryOperation UnaryOperationType {
            get { return UnaryOperation.Like; }
        }

    }

    public class SqlLt : UnaryExpr  {
        
        public SqlLt( string propName, object value, string formatCmd )
            : base( propName, value, formatCmd ) {
        }

        protected override UnaryOperation UnaryOperationType {
            get { return UnaryOperation.Lt; }
        }

    }

    public class SqlNot : UnaryExpr {
        /// <summary>
        /// Keeps the negated expression as its operand under an empty column name, which ProcessNot
        /// does not use.
        /// </summary>
        public SqlNot( SqlExpr expr )
            : base( string.Empty, expr ) {
        }

        protected override UnaryOperation UnaryOperationType {
            get { return UnaryOperation.Not; }
        }
    }

    public class SqlNull : SqlExpr  {

        /// <summary>
        /// Carries no state, so a clone is a fresh instance.
        /// </summary>
        public override SqlExpr Clone( ) {
            return new SqlNull( );
        }
    
    }

    public class SqlObj : SqlExpr  {

        /// <summary>
        /// Raw operand value that comparison handlers pass to the processor.
        /// </summary>
        public object Obj { get; set; }
        public string FormatCmd { get; set; }
        public SqlObj( object obj, string formatCmd = null )    {
            this.Obj = obj;
            this.FormatCmd = formatCmd;
        }

        public override SqlExpr Clone( ) {
            // Copies the payload reference and the format command into a new node.
            return new SqlObj( Obj, FormatCmd );
        }

    }

    public class SqlOr : BinaryExpr   {

        public SqlOr( object leftOp, object rightOp )
            : base( leftOp, rightOp )    {
        }
        protected override BinaryOperation BinaryOperationType {
            get { return BinaryOperation.Or; }
        }
    }

    public abstract class UnaryExpr : SqlExpr    {

        public string ColumnName { get; set; }
        /// <summary>
        /// Never null after construction, because the constructor wraps even a null operand.
        /// </summary>
        public SqlExpr Value { get; private set; }

        abstract protected UnaryOperation UnaryOperationType { get; }
        protected enum UnaryOperation   {
            Gt, Ge, Le, Lt, Eq, Not, Like, IsNull, IsNotNull, In   
        }

        public override void PatchSqlColumnName( string oldColumn, string newColumn ) {
            // Renames the column when it matches oldColumn by EqInv, then recurses into the
            // operand, so nested nodes such as those under SqlNot are renamed too; leaf operands
            // use the base no-op.
            if ( ColumnName.EqInv( oldColumn ) )
                ColumnName = newColumn;
            Value.PatchSqlColumnName( oldColumn, newColumn );
        }

        protected UnaryExpr( string columnName, object value, string formatCmd = null ) {
            ColumnName = columnName;
            Value = CreateSqlExrFromObj( value, formatCmd );
        }

        public override SqlExpr Clone() {
            // Rebuilds the node from its operator kind with a cloned operand. The operand is
            // already an expression, so the new constructor keeps it as it is, and a format
            // command survives because it lives on the cloned SqlObj.
            var clonedValue = Value.Clone( );
            switch ( UnaryOperationType ) {
                case UnaryOperation.Gt: return new SqlGt( this.ColumnName, clonedValue );
                case UnaryOperation.Ge: return new SqlGe( this.ColumnName, clonedValue, null );
                case UnaryOperation.Le: return new SqlLe( this.ColumnName, clonedValue );
                case UnaryOperation.Lt: return new SqlLt( this.ColumnName, clonedValue, null );
                case UnaryOperation.Eq: return new SqlEq( this.ColumnName, clonedValue );
                case UnaryOperation.Not: return new SqlNot( clonedValue );
                case UnaryOperation.Like: {
                        var likeExpr = this as SqlLike;
                        if ( likeExpr != null )
                            return new SqlLike( this.ColumnName, clonedValue, likeExpr.MatchMode );
                        break;
                    }
                // Null checks take no operand, so the cloned value is not used.
                case UnaryOperation.IsNull: return new SqlIsNull( ColumnName );
                case UnaryOperation.IsNotNull: return new SqlIsNotNull( ColumnName );
                case UnaryOperation.In : return new SqlIn(ColumnName, clonedValue);
            }
            return null;
        }
    }
}
