namespace Fennetor.IO
{
    /// <summary>
    /// Native analog for Namespace StringReader 
    /// </summary>
    public class StringReader : System.IO.StringReader
    {
        #region Constructors
        /// <summary>
        /// Adds nothing to the framework reader; its exceptions pass through unchanged.
        /// </summary>
        public StringReader(string s)
            : base(s)
        {
        }
        #endregion
    }
}
