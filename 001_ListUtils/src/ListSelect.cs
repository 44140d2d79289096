using System;
using System.Collections;
using System.Collections.Generic;

namespace ListUtils {
	/// <summary>
	/// Lazy read-only projection over a source list; members that would change the view throw.
	/// </summary>
	public class ListSelect<TSource, TResult> : IList<TResult> {
		IList<TSource> source;
		Func<TSource, TResult> selector;
		Func<TSource, int, TResult> selectorWithIndex;
		
		public ListSelect(IList<TSource> source, Func<TSource, TResult> selector) {
			this.source = source;
			this.selector = selector;
		}
		
		public ListSelect(IList<TSource> source, Func<TSource, int, TResult> selector) {
			this.source = source;
			selectorWithIndex = selector;
		}
		
		/// <summary>
		/// Each read reruns the selector, so results are never cached and reflect the source's
		/// current contents.
		/// </summary>
		public TResult this[int index] {
			get {
				// A null index selector means the single-argument constructor was used; exactly
				// one selector is ever set.
				if (selectorWithIndex == null)
					return selector(source[index]);
				else
					return selectorWithIndex(source[index], index);
			}
			set {
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Count follows the source live, with no copy taken.
		/// </summary>
		public int Count { get { return source.Count; } }
		public int IndexOf(TResult item) { throw new NotImplementedException(); }
		public void Insert(int index, TResult item) { throw new NotImplementedException(); }
		public void RemoveAt(int index) { throw new NotImplementedException(); }

		public void Add(TResult item) { throw new NotImplementedException(); }
		public void Clear() { throw new NotImplementedException(); }
		public bool Contains(TResult item) { throw new NotImplementedException(); }
		public void CopyTo(TResult[] array, int arrayIndex) { throw new NotImplementedException(); }
		public bool IsReadOnly { get { return true; } }
		public bool Remove(TResult item) { throw new NotImplementedException(); }

		/// <summary>
		/// Enumeration goes through this indexer, so selectors also run once per item during
		/// foreach.
		/// </summary>
		public IEnumerator<TResult> GetEnumerator() {
			return new SimpleListEnumerator<TResult>(this);
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}
}
