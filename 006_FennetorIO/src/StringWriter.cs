/*
 * Subclasses System.IO.StringWriter and adds no behaviour of its own; each constructor passes its
 * arguments straight to the matching base constructor.
 */
using System;
using System.Text;

namespace Fennetor.IO
{
    public class StringWriter: System.IO.StringWriter
    {
        public StringWriter() : base() { }

        public StringWriter(IFormatProvider formatProvider) : base(formatProvider) { }

        /// <summary>
        /// Text written goes into the caller's builder.
        /// </summary>
        public StringWriter(StringBuilder sb) : base(sb) { }

        public StringWriter(StringBuilder sb,IFormatProvider formatProvider) : base(sb, formatProvider) { }
    }
}
