using System.Collections;
using System.Collections.Generic;

namespace ListUtils {
	/// <summary>
	/// Forward-only enumerator over any IList; Current reads the list live at the position, so list
	/// changes during enumeration show through.
	/// </summary>
	public class SimpleListEnumerator<T> : IEnumerator<T> {
		IList<T> array;
		int position = -1;

		public SimpleListEnumerator(IList<T> array) { this.array = array; }
		public T Current { get { return array[position]; } }
		public void Dispose() { }
		object IEnumerator.Current { get { return Current; } }
		public bool MoveNext() { return ++position < array.Count; }
		public void Reset() { position = -1; }
	}
}
