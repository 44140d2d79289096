using System.Collections;
using System.Collections.Generic;

namespace ListUtils
{
	public class ListList<T> : ListSelect<T, T>
	{
		/// <summary>
		/// Identity projection, giving a read-only view that passes the source's items through
		/// unchanged.
		/// </summary>
		public ListList(IList<T> source) : base(source, item => item) { }
	}
}
