/*
 * Static LINQ-style helpers for sequences, arrays, trees and regex matches; none of them keeps
 * state. Several build on one another. The ForEach overloads that take an index route through the
 * one that can stop early. The action-based tree walks wrap the cancellable ones with a visitor
 * that always returns false, and the list-returning walks collect nodes through those wrappers.
 * SplitByN, CloneCollection, ConcatElem and Traverse on one root return fresh lists or arrays at
 * once. CartesianProduct, SafeOrderBy and Traverse over several roots return deferred queries that
 * re-read their inputs when enumerated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using EvidenceCenter.Acquisition;

namespace BaseHelpers
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Deals items round-robin by position modulo nParts, so 5 items into 2 parts gives [0,2,4]
        /// and [1,3]. Fewer items than nParts yields fewer groups, and an nParts of zero throws
        /// DivideByZeroException when ToList runs.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> SplitByN<T>(this IEnumerable<T> list, int nParts)
        {
            return list
                .Select((file, index) => Tuple.Create(index, file))
                .GroupBy(t => t.Item1%nParts)
                .Select(g => g.Select(t => t.Item2).ToList()).ToList();
        }


        /// <summary>
        /// Calls act once for each pair of positions i &lt; j, in order, with a running pair
        /// counter: for [a,b,c] the calls are (a,b,0), (a,c,1), (b,c,2). The source is enumerated
        /// again through Skip for every element, so it must yield the same items each time.
        /// </summary>
        public static void ForEachPair<T>(this IEnumerable<T> list, Action<T, T, int> act)
        {               
            list.Select((value, index) => new { value, index })
            .SelectMany(x => list.Skip(x.index + 1), (x, y) => Tuple.Create(x.value, y))
            .ForEach((tuple, i) => act(tuple.Item1, tuple.Item2, i));                
        }

        /// <summary>
        /// Clones every element into a new list and also returns the clone of activeObject, found
        /// with Equals during cloning. If no element equals activeObject, the first member of the
        /// pair is default(T).
        /// </summary>
        public static Pair<T, IEnumerable<T>> CloneCollection<T>(this IEnumerable<T> collection, T activeObject)
            where T : ICloneable
        {
            T newActiveObject = default(T);
            // The lambda sets newActiveObject as a side effect, so ToList must run here, before
            // the pair is built.
            var clonedCollection = collection.Select(obj =>
                                                         {
                                                             var cloned = (T)obj.Clone();
                                                             if (obj.Equals(activeObject))
                                                                 newActiveObject = cloned;

                                                             return cloned;
                                                         }).ToList();

            return new Pair<T, IEnumerable<T>>(newActiveObject, clonedCollection);
        }

        /// <summary>
        /// Returns the argument itself when it already is an IEnumerable&lt;T&gt;; otherwise casts
        /// it to T and wraps it in a one-element array.
        /// </summary>
        public static IEnumerable<T> FromElement<T>(object elementOrCollection)
        {
            return elementOrCollection as IEnumerable<T> ?? new[] { (T)elementOrCollection };
        }

        /// <summary>
        /// A null elements sequence is ignored; otherwise each element is appended through list.Add
        /// in order.
        /// </summary>
        public static void AddAll<T>(this IList<T> list, IEnumerable<T> elements)
        {
            if (elements == null) return;
            elements.ForEach(list.Add);
        }

        /// <summary>
        /// Uses the default comparer for TKey and hands both the minimum element and its key to
        /// resultSelector.
        /// </summary>
        public static TResult MinBy<TSource, TKey, TResult>(this IEnumerable<TSource> source,
                                                            Func<TSource, TKey> selector,
                                                            Func<TSource, TKey, TResult> resultSelector)
        {
            return source.MinBy(selector, Comparer<TKey>.Default, resultSelector);
        }
        /// <summary>
        /// Returns the minimum element itself and discards its key.
        /// </summary>
        public static TSource MinBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector)
        {
            return source.MinBy(selector, Comparer<TKey>.Default, (min, minKey) => min);
        }
        /// <summary>
        /// One pass that keeps the element with the smallest key. The strict less-than test keeps
        /// the first of equal minimums, so keys [3,1,1] pick the element at index 1. An empty
        /// sequence throws InvalidOperationException.
        /// </summary>
        public static TResult MinBy<TSource, TKey, TResult>(this IEnumerable<TSource> source,
                                                            Func<TSource, TKey> selector, IComparer<TKey> comparer,
                                                            Func<TSource, TKey, TResult> resultSelector)
        {
            using (IEnumerator<TSource> enumerator = source.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                {
                    throw new InvalidOperationException("Sequence was empty");
                }
                TSource min = enumerator.Current;
                TKey minKey = selector(min);
                while (enumerator.MoveNext())
                {
                    TSource candidate = enumerator.Current;
                    TKey candidateProjected = selector(candidate);
                    if (comparer.Compare(candidateProjected, minKey) < 0)
                    {
                        min = candidate;
                        minKey = candidateProjected;
                    }
                }
                return resultSelector(min, minKey);
            }
        }

        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector)
        {
            return source.MaxBy(selector, Comparer<TKey>.Default);
        }
        /// <summary>
        /// Mirrors MinBy, but checks its arguments for null first. An empty sequence throws
        /// InvalidOperationException, and the strict greater-than test keeps the first of equal
        /// maximums, so keys [2,5,5] return the element at index 1.
        /// </summary>
        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector,
                                                   IComparer<TKey> comparer)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");
            if (comparer == null) throw new ArgumentNullException("comparer");
            using (IEnumerator<TSource> enumerator = source.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                {
                    throw new InvalidOperationException("Sequence contains no elements");
                }
                TSource max = enumerator.Current;
                TKey maxKey = selector(max);
                while (enumerator.MoveNext())
                {
                    TSource candidate = enumerator.Current;
                    TKey candidateProjected = selector(candidate);
                    if (comparer.Compare(candidateProjected, maxKey) > 0)
                    {
                        max = candidate;
                        maxKey = candidateProjected;
                    }
                }
                return max;
            }
        }

        /// <summary>
        /// Builds a new array with lastElement appended and leaves the input unchanged.
        /// </summary>
        public static T[] ConcatElem<T>(this IEnumerable<T> sequence, T lastElement)
        {
            return sequence.Concat(new[] { lastElement }).ToArray();
        }

        /// <summary>
        /// Overwrites every slot in place with createElem(index) and returns the same array for
        /// chaining, so new int[3].Fill(i =&gt; i * i) gives [0,1,4].
        /// </summary>
        public static T[] Fill<T>(this T[] array, Func<int, T> createElem)
        {
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = createElem(i);
            }
            return array;
        }
        /// <summary>
        /// Starts from a single empty tuple and, for each input sequence, extends every partial
        /// tuple with every item of that sequence: [[1,2],[3,4]] gives [1,3], [1,4], [2,3], [2,4].
        /// No sequences yields one empty tuple, and any empty sequence yields no tuples.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> CartesianProduct<T>(this IEnumerable<IEnumerable<T>> sequences)
        {
            IEnumerable<IEnumerable<T>> emptyProduct = new[] { Enumerable.Empty<T>() };
            return sequences.Aggregate(
                emptyProduct,
                (accumulator, sequence) =>
                accumulator.SelectMany(
                    accseq => sequence,
                    (accseq, item) => accseq.Concat(new[] { item })));
        }
        /// <summary>
        /// Applies the same fold to exactly two sequences, so [1,2] with [3] yields [1,3] and
        /// [2,3].
        /// </summary>
        public static IEnumerable<IEnumerable<T>> CartesianProduct<T>(this IEnumerable<T> enum1, IEnumerable<T> enum2)
        {
            IEnumerable<IEnumerable<T>> emptyProduct = new[] { Enumerable.Empty<T>() };
            return new[] { enum1, enum2 }.Aggregate(
                emptyProduct,
                (accumulator, sequence) =>
                accumulator.SelectMany(
                    accseq => sequence,
                    (accseq, item) =>
                    accseq.Concat(new[] { item })));
        }

        /// <summary>
        /// Returns the zero-based position of the first item matching predicate and stops there;
        /// returns -1 when nothing matches.
        /// </summary>
        public static int FindIndex<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            if (items == null) throw new ArgumentNullException("items");
            if (predicate == null) throw new ArgumentNullException("predicate");
            int retVal = 0;
            foreach (var item in items)
            {
                if (predicate(item)) return retVal;
                retVal++;
            }
            return -1;
        }

        /// <summary>
        /// A null source counts as empty, so callers need no separate null check.
        /// </summary>
        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            if (source == null) return true;
            return !source.Any();
        }

        /// <summary>
        /// Depth-first pre-order walk: each node is visited before its children, and children come
        /// in the order getChilds returns them. The visitor never stops the walk.
        /// </summary>
        public static void TraverseTree<T>(T root, Func<T, IEnumerable<T>> getChilds, Action<T> visitor)
        {
            TraverseTree(root, getChilds, node =>
                {
                    visitor(node);
                    return false;
                });
        }

        /// <summary>
        /// Collects the pre-order walk of one tree into a new list, root first.
        /// </summary>
        public static IEnumerable<T> Traverse<T>(this T root, Func<T, IEnumerable<T>> getChilds)
        {
            var allNodes = new List<T>();
            TraverseTree(root, getChilds, node => allNodes.Add(node));
            return allNodes;
        }

        /// <summary>
        /// Concatenates the pre-order walks of each root, lazily.
        /// </summary>
        public static IEnumerable<T> Traverse<T>(this IEnumerable<T> roots, Func<T, IEnumerable<T>> getChilds)
        {
            return roots.SelectMany(root => root.Traverse(getChilds));
        }

        /// <summary>
        /// Visits the ancestors of currentNode, nearest first and excluding currentNode itself,
        /// until getParent returns null.
        /// </summary>
        public static void TraverseTreeUp<T>(T currentNode, Func<T, T> getParent, Action<T> visitor)
        {
            TraverseTreeUp(currentNode, getParent, node =>
                {
                    visitor(node);
                    return false;
                });
        }

        /// <summary>
        /// Recursive pre-order step: when visitor returns true for a node, that node's children are
        /// not walked and true is returned at once.
        /// </summary>
        public static bool TraverseTree<T>(T root, Func<T, IEnumerable<T>> getChilds, Func<T, bool> visitor)
        {
            bool cancel = visitor(root);
            if (cancel)
            {
                return true;
            }
            getChilds(root).ForEach(child => cancel = TraverseTree(child, getChilds, visitor));
            return cancel;
        }

        /// <summary>
        /// Each call moves one level up. The walk stops when the parent is null or when visitor
        /// returns true for a parent.
        /// </summary>
        public static void TraverseTreeUp<T>(T currentNode, Func<T, T> getParent, Func<T, bool> visitor)
        {
            T parent = getParent(currentNode);
            if (parent == null) return;
            if (visitor(parent))
            {
                return;
            }
            TraverseTreeUp(parent, getParent, visitor);
        }

        /// <summary>
        /// Returns a list of the nodes in pre-order, root first.
        /// </summary>
        public static IEnumerable<T> TraverseTree<T>(T root, Func<T, IEnumerable<T>> getChilds)
        {
            var result = new List<T>();
            TraverseTree(root, getChilds, node => result.Add(node));
            return result;
        }
        /// <summary>
        /// Returns the ancestors of root, nearest first; root itself is left out, so a node without
        /// a parent gives an empty list.
        /// </summary>
        public static IEnumerable<T> TraverseTreeUp<T>(T root, Func<T, T> getParent)
        {
            var result = new List<T>();
            TraverseTreeUp(root, getParent, node => result.Add(node));
            return result;
        }

        public static void ClearIfNotNull<T>(this IList<T> collection)
        {
            if (collection != null)
            {
                collection.Clear();
            }
        }

        /// <summary>
        /// Because T is constrained to class, == compares references, so an equal but distinct
        /// object is not found. Returns -1 when no element is the same instance.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> collection, T itemToFind)
            where T : class
        {
            Pair<int, T> founded =
                collection.Select((item, index) => new Pair<int, T>(index, item))
                .FirstOrDefault(pair => pair.Second == itemToFind);
            return founded == null ? -1 : founded.First;
        }

        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> act)
        {
            foreach (T tVal in collection)
            {
                act(tVal);
            }
        }
        /// <summary>
        /// Passes each element with its zero-based index. The wrapped function returns false, so
        /// every element is visited.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> collection, Action<T, int> act)
        {
            collection.ForEach((elem, index) =>
                                   {
                                       act(elem, index);
                                       return false;
                                   });
        }

        /// <summary>
        /// Stops as soon as act returns true; the index counts from zero.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> collection, Func<T, int, bool> act)
        {
            int i = 0;
            foreach (T tVal in collection)
            {
                if (act(tVal, i)) return;
                ++i;
            }
        }

        /// <summary>
        /// Walks successive matches from Regex.Match through NextMatch until one fails, passing
        /// each to matchVisitor.
        /// </summary>
        public static void ForEachMatch(string source, string pattern, Action<Match> matchVisitor)
        {
        	for (Match match = Regex.Match(source, pattern, RegexOptions.Compiled); match.Success; match = match.NextMatch())
			{
				matchVisitor(match);
			}
        }
        /// <summary>
        /// The predicate receives the index first and the item second, the reverse of the ForEach
        /// overloads. Returns true at the first match.
        /// </summary>
        public static bool Any<T>(this IEnumerable<T> collection, Func<int, T, bool> predicate)
        {
            int i = 0;
            foreach (T tVal in collection)
            {
                if (predicate(i, tVal)) return true;
                ++i;
            }
            return false;
        }

        /// <summary>
        /// A null comparer returns the sequence as it stands; otherwise a deferred OrderBy sorts
        /// the elements by themselves with that comparer.
        /// </summary>
        public static IEnumerable<T> SafeOrderBy<T>(this IEnumerable<T> collection, IComparer<T> comparerCanBeNull)
        {
            if (comparerCanBeNull == null)
            {
                return collection;
            }
            return collection.OrderBy(elem => elem, comparerCanBeNull);
        }



        /// <summary>
        /// Sizes the result from the summed lengths, then copies each array at a running offset:
        /// [1,2] and [3] are copied at offsets 0 and 2 to give [1,2,3].
        /// </summary>
        public static T[] ConcatArrays<T>(params T[][] arrays)
        {
            var result = new T[arrays.Sum(arr => arr.Length)];
            int offset = 0;
            for (int arrayIndex = 0; arrayIndex < arrays.Length; arrayIndex++)
            {
                T[] arr = arrays[arrayIndex];
                Array.Copy(arr, 0, result, offset, arr.Length);
                offset += arr.Length;
            }
            return result;
        }
        /// <summary>
        /// Copies arr2 directly after the last element of arr1.
        /// </summary>
        public static T[] ConcatArrays<T>(T[] arr1, T[] arr2)
        {
            var result = new T[arr1.Length + arr2.Length];
            Array.Copy(arr1, 0, result, 0, arr1.Length);
            Array.Copy(arr2, 0, result, arr1.Length, arr2.Length);
            return result;
        }
        /// <summary>
        /// Copies length elements, beginning at start, into a new array; a range past the end makes
        /// Array.Copy throw.
        /// </summary>
        public static T[] SubArray<T>(T[] arr, int start, int length)
        {
            var subArr = new T[length];
            Array.Copy(arr, start, subArr, 0, length);
            return subArr;
        }
        /// <summary>
        /// Takes everything from start to the end; a start equal to the length gives an empty
        /// array.
        /// </summary>
        public static T[] SubArray<T>(T[] arr, int start)
        {
            return SubArray(arr, start, arr.Length - start);
        }
    }
}
