namespace Fennetor.IO
{
    /// <summary>
    /// Stream to storage - insert some native method for stream management
    /// </summary>
    public abstract class Stream : System.IO.Stream
    {
        /// <summary>
        /// Only forwards to the base; subclasses release their own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
