/*
 * Abstract reader deriving from System.IO.TextReader; it adds only a protected constructor for
 * subclasses.
 */
namespace Fennetor.IO
{
    public abstract class TextReader : System.IO.TextReader
    {
        protected TextReader() : base() { }
    }
}
