/*
 * Extends the base window options with one settable flag, passing the isDefault argument through
 * to the base constructor.
 */
namespace EvidenceCenter.PersistentOptions
{
    public sealed class QuestionOptions : BaseWindowOptions
    {
        #region Constructors

        public QuestionOptions()
            : this(false)
        {
        }

        public QuestionOptions(bool isDefault)
            : base(isDefault)
        {
        }

        #endregion

        #region Properties

        
        /// <summary>
        /// Starts as false with either constructor, since neither of them sets it.
        /// </summary>
        public bool DoNotShowMessage { get; set; }

        #endregion
    }
}
