/*
 * Abstract base over System.IO.TextWriter whose protected constructors forward to the base,
 * optionally with a format provider.
 */
using System;

namespace Fennetor.IO
{
    public abstract class TextWriter : System.IO.TextWriter
    {
        protected TextWriter() : base() { }
        protected TextWriter(IFormatProvider formatProvider) : base(formatProvider) { }
    }
}
