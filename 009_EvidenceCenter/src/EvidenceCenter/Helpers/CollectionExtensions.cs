/*
 * Extension helpers for sequences, lists, dictionaries and nullable values. Batching, rotating,
 * splitting and interleaving are done by lazy iterators, so their work and any exceptions happen
 * only when the result is enumerated. Several helpers build on the indexed ForEach overload, which
 * passes zero-based positions. Batch feeds ForEachBatch, Shift on a plain sequence hands off to
 * the ICollection overload, and Reorganize is built on MergeCollections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EvidenceCenter.Helpers
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Yields batches wrapped with their zero-based Index; an empty collection yields nothing.
        /// </summary>
        public static IEnumerable<BatchInfo<T>> BatchEx<T>(this IEnumerable<T> collection, int batchSize)
        {
            var nextbatch = new List<T>(batchSize);

            int batchIndex = 0;
            foreach (T item in collection)
            {
                // A full batch is flushed only when another item arrives, so the batch left after
                // the loop always holds at least one item and can be marked IsLast. For 20 items
                // in batches of 10, the second batch comes out after the loop with IsLast true.
                if (nextbatch.Count == batchSize)
                {
                    yield return new BatchInfo<T> {Items = nextbatch, Index = batchIndex};
                    batchIndex++;
                    nextbatch = new List<T>(batchSize);
                }
                nextbatch.Add(item);
            }

            if (nextbatch.Count > 0)
            {
                yield return new BatchInfo<T> {Items = nextbatch, Index = batchIndex, IsLast = true};
            }
        }

        /// <summary>
        /// Each yielded batch is a fresh list that is not changed after it is yielded; only the
        /// final batch may be short.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> collection, int batchSize)
        {
            var nextbatch = new List<T>(batchSize);
            foreach (T item in collection)
            {
                nextbatch.Add(item);
                if (nextbatch.Count == batchSize)
                {
                    yield return nextbatch;
                    nextbatch = new List<T>(batchSize);
                }
            }

            if (nextbatch.Any())
                yield return nextbatch;
        }

        /// <summary>
        /// The handler's second argument is the running count of items processed through this
        /// batch, not the batch index: 25 items in batches of 10 give 10, 20 and 25.
        /// </summary>
        public static void ForEachBatch<T>(this IEnumerable<T> collection, int batchSize, Action<IEnumerable<T>, int> batchHandler)
        {
            collection
                .Batch(batchSize)
                .ForEach((batch, batchIndex) => batchHandler(batch, batchIndex * batchSize + batch.Count()));
        }

        public static void ClearIfNotNull<T>(this IList<T> collection)
        {
            if (collection != null)
                collection.Clear();
        }

        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> act)
        {
            foreach (T value in collection)
                act(value);
        }

        public static void ForEach<T>(this IEnumerable<T> collection, Action<T, int> act)
        {
            int index = 0;
            foreach (T value in collection)
            {
                act(value, index);
                index++;
            }
        }

        /// <summary>
        /// Enumeration stops as soon as the callback returns false; later items are never visited.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> collection, Func<T, int, bool> act)
        {
            int index = 0;
            foreach (T value in collection)
            {
                if (!act(value, index)) break;
                index++;
            }
        }

        /// <summary>
        /// Visits every successful match of the pattern, left to right, by chaining NextMatch until
        /// Success is false.
        /// </summary>
        public static void ForEachMatch(string source, string pattern, Action<Match> matchVisitor)
        {
            for (Match match = Regex.Match(source, pattern, RegexOptions.Compiled);
                 match.Success;
                 match = match.NextMatch())
                matchVisitor(match);
        }

        public static IEqualityComparer<T> CreateComparer<T>(Func<T, T, bool> equals, Func<T, int> hashCode)
        {
            return new EqualityComparerAdapter<T>(equals, hashCode);
        }

        /// <summary>
        /// Two items are equal when their selected keys are equal by object.Equals, and they hash
        /// by the key's hash code; value-type keys are boxed to object.
        /// </summary>
        public static IEqualityComparer<T> CreateComparer<T>(Func<T, object> keySelector)
        {
            return CreateComparer<T>((o1, o2) => keySelector(o1).Equals(keySelector(o2)), o => keySelector(o).GetHashCode());
        }

        /// <summary>
        /// Unlike LINQ's Any, the predicate takes the index first; it returns true at the first hit
        /// without reading further.
        /// </summary>
        public static bool Any<T>(this IEnumerable<T> collection, Func<int, T, bool> predicate)
        {
            int index = 0;
            foreach (T value in collection)
            {
                if (predicate(index, value))
                    return true;
                index++;
            }

            return false;
        }

        /// <summary>
        /// Stops reading at the second element, so a long or endless sequence costs at most two
        /// MoveNext calls; null and empty both give false.
        /// </summary>
        public static bool HasOne<T>(this IEnumerable<T> collection)
        {
            if (collection == null) return false;
            var enumerator = collection.GetEnumerator();
            int counter = 0;
            while (enumerator.MoveNext())
            {
                counter++;
                if (counter == 2) return false;
            }

            return counter == 1;
        }

        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector)
        {
            return source.MaxBy(selector, null);
        }

        /// <summary>
        /// A null comparer falls back to Comparer&lt;TKey&gt;.Default. An empty source throws
        /// InvalidOperationException.
        /// </summary>
        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector, IComparer<TKey> comparer)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");
            comparer = comparer ?? Comparer<TKey>.Default;

            using (var sourceIterator = source.GetEnumerator())
            {
                if (!sourceIterator.MoveNext())
                {
                    throw new InvalidOperationException("Sequence contains no elements");
                }

                var max = sourceIterator.Current;
                var maxKey = selector(max);

                while (sourceIterator.MoveNext())
                {
                    var candidate = sourceIterator.Current;
                    var candidateProjected = selector(candidate);
                    // The strict greater-than keeps the earliest item among equal keys.
                    if (comparer.Compare(candidateProjected, maxKey) > 0)
                    {
                        max = candidate;
                        maxKey = candidateProjected;
                    }
                }

                return max;
            }
        }

        public static HashSet<T> ToHashSet<T>(this IEnumerable<T> source)
        {
            return new HashSet<T>(source);
        }

        public static bool IndexInRange<T>(this T[] array, int index)
        {
            return 0 <= index && index < array.Length;
        }

        public static bool IndexInRange<T>(this IList<T> list, int index)
        {
            return 0 <= index && index < list.Count;
        }

        public static bool TryGetValue<T>(this T[] array, int index, out T value)
        {
            if (array.IndexInRange(index))
            {
                value = array[index];
                return true;
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// Same range test as IndexInRange, inlined; out of range gives default(T), null for
        /// reference types and zero for numbers.
        /// </summary>
        public static bool TryGetValue<T>(this IList<T> list, int index, out T value)
        {
            if (0 <= index && index < list.Count)
            {
                value = list[index];
                return true;
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// The map delegates receive the zero-based position and the item. Capacity is preset only
        /// when the source implements non-generic ICollection, and a repeated key makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public static Dictionary<K, V> ToDictionary<K, V, T>(this IEnumerable<T> enumerable, Func<int, T, K> keyMap, Func<int, T, V> valueMap)
        {
            ICollection collection = enumerable as ICollection;
            Dictionary<K, V> resultDictonary = collection != null ? new Dictionary<K, V>(collection.Count) : new Dictionary<K, V>();

            enumerable.ForEach((value, key) => resultDictonary.Add(keyMap(key, value), valueMap(key, value)));

            return resultDictonary;
        }

        public static void Add<K, V>(this Dictionary<K, V> dictionary, KeyValuePair<K, V> keyValuePair)
        {
            dictionary.Add(keyValuePair.Key, keyValuePair.Value);
        }

        /// <summary>
        /// The mapper gets the position and item and returns the pair, which is added through the
        /// KeyValuePair Add overload below.
        /// </summary>
        public static Dictionary<K, V> ToDictionary<K, V, T>(this IEnumerable<T> enumerable, Func<int, T, KeyValuePair<K, V>> mapper)
        {
            ICollection collection = enumerable as ICollection;
            Dictionary<K, V> resultDictonary = collection != null ? new Dictionary<K, V>(collection.Count) : new Dictionary<K, V>();

            enumerable.ForEach((value, key) => resultDictonary.Add(mapper(key, value)));

            return resultDictonary;
        }

        /// <summary>
        /// Non-collections are materialized first; the resulting List&lt;T&gt; is an
        /// ICollection&lt;T&gt;, so the call binds to the rotating overload rather than back to
        /// this one.
        /// </summary>
        public static IEnumerable<T> Shift<T>(this IEnumerable<T> enumerable, int shiftIndex)
        {
            ICollection<T> collection = enumerable as ICollection<T>;
            if (collection != null)
                return collection.Shift(shiftIndex);
            return enumerable.ToList().Shift(shiftIndex);
        }

        /// <summary>
        /// Rotates left by shiftIndex, wrapping both ways: with 5 items and shift -2, -2 % 5 is -2,
        /// plus 5 gives 3, so the order is items 3, 4, 0, 1, 2. With zero items the modulo throws
        /// DivideByZeroException on first enumeration.
        /// </summary>
        public static IEnumerable<T> Shift<T>(this ICollection<T> collection, int shiftIndex)
        {
            int count = collection.Count;
            shiftIndex = shiftIndex % count;
            if (shiftIndex < 0) shiftIndex += count;

            foreach (T item in collection.Skip(shiftIndex))
                yield return item;

            foreach (T item in collection.Take(shiftIndex))
                yield return item;
        }

        /// <summary>
        /// Items matching the splitter are dropped as separators, and empty groups are skipped, so
        /// separators at the ends or repeated ones produce no empty parts.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> self, Predicate<T> splitter)
        {
            var list = new List<T>();
            foreach (var item in self)
            {
                if (splitter(item))
                {
                    if (list.Any()) yield return list;
                    list = new List<T>();
                    continue;
                }

                list.Add(item);
            }

            if (list.Any()) yield return list;
        }

        /// <summary>
        /// For example, splitting "a,,b" on ',' yields "a" and "b".
        /// </summary>
        public static IEnumerable<string> Split(this string self, Predicate<char> splitter)
        {
            return ((IEnumerable<char>)self).Split(splitter).Select(enumerable => new string(enumerable.ToArray()));
        }

        /// <summary>
        /// Returns the zero-based positions of matching items, lazily.
        /// </summary>
        public static IEnumerable<int> AllIndexesOf<T>(this IEnumerable<T> enumerable, Predicate<T> predicate)
        {
            return
                enumerable
                    .Select((value, index) => new {value, index})
                    .Where(t => predicate(t.value))
                    .Select(t => t.index);
        }

        /// <summary>
        /// When source is null the selector is not called and the fallback value, by default
        /// default(TReturn), is returned.
        /// </summary>
        public static TReturn Elvis<TSource, TReturn>(this TSource source, Func<TSource, TReturn> selector, TReturn nullPropagationValue = default(TReturn))
            where TSource : class
        {
            return source != null ? selector(source) : nullPropagationValue;
        }

        public static TReturn Elvis<TSource, TReturn>(this TSource? source, Func<TSource, TReturn> selector, TReturn nullPropagationValue = default(TReturn))
            where TSource : struct
        {
            return source != null ? selector(source.Value) : nullPropagationValue;
        }


        /// <summary>
        /// Yields n values: source, then each projection of the previous value. When fully
        /// enumerated, projection runs n times and the last result is not yielded; n of zero or
        /// less yields nothing.
        /// </summary>
        public static IEnumerable<T> NestList<T>(this T source, Func<T, T> projection, int n)
        {
            var current = source;
            for (int i = 0; i < n; i++)
            {
                yield return current;
                current = projection(current);
            }
        }

        /// <summary>
        /// The first value failing the condition ends the sequence and is not yielded; if source
        /// fails, nothing is yielded.
        /// </summary>
        public static IEnumerable<T> NestWhileList<T>(this T source, Func<T, T> projection, Predicate<T> whileCondition)
        {
            var current = source;
            while (whileCondition(current))
            {
                yield return current;
                current = projection(current);
            }
        }

        public static IEnumerable<T> BFS<T>(this T source, Func<T, IEnumerable<T>> childrenGetter)
        {
            return new[] {source}.BFS(childrenGetter);
        }

        /// <summary>
        /// Breadth-first order: all start items come first, then their children in queue order. No
        /// visited set is kept, so a node reachable twice is yielded twice, and the graph must be
        /// acyclic for enumeration to end.
        /// </summary>
        public static IEnumerable<T> BFS<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> childrenGetter)
        {
            var queue = new Queue<T>();
            foreach (var item in source)
                queue.Enqueue(item);

            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                yield return current;
                
                foreach (var child in childrenGetter(current))
                    queue.Enqueue(child);
            }
        }

        /// <summary>
        /// newIndex is applied after the removal, so it counts positions in the shortened list.
        /// </summary>
        public static void Move<T>(this List<T> list, int oldIndex, int newIndex)
        {
            var current = list[oldIndex];
            list.RemoveAt(oldIndex);
            list.Insert(newIndex, current);
        }

        /// <summary>
        /// An item not in the list gives IndexOf -1, and list[-1] throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static void Move<T>(this List<T> list, T item, int newIndex)
        {
            list.Move(list.IndexOf(item), newIndex);
        }

        public static void MoveToFront<T>(this List<T> list, T item)
        {
            list.Move(list.IndexOf(item), 0);
        }

        public static void MoveToBack<T>(this List<T> list, T item)
        {
            // After removal Count - 1 equals the shortened list's length, so Insert appends the
            // item at the end.
            list.Move(list.IndexOf(item), list.Count - 1);
        }

        /// <summary>
        /// Interleaves the sequences round-robin, one item from each per pass; an exhausted
        /// sequence is skipped while others continue, until a pass finds none left.
        /// </summary>
        public static IEnumerable<T> MergeCollections<T>(params IEnumerable<T>[] collections)
        {
            IEnumerator<T>[] enumerators = null;
            try
            {
                enumerators = collections.Select(enumerable => enumerable.GetEnumerator()).ToArray();
                bool hasMore;
                do
                {
                    hasMore = false;
                    foreach (IEnumerator<T> enumerator in enumerators)
                    {
                        if (!enumerator.MoveNext()) continue;
                        hasMore = true;
                        yield return enumerator.Current;
                    }
                } while (hasMore);
            }
            finally
            {
                // The finally block runs when enumeration completes or the consumer disposes
                // early, so every enumerator created is disposed.
                if (enumerators != null)
                    foreach (IEnumerator<T> enumerator in enumerators)
                        enumerator.Dispose();
            }
        }

        /// <summary>
        /// Splits the items into consecutive groups of equal size and interleaves them. With 7
        /// items and 3 groups, the group size is (7 - 1) / 3 + 1 = 3, the groups are [0,1,2],
        /// [3,4,5], [6], and the output is 0, 3, 6, 1, 4, 2, 5.
        /// </summary>
        public static IEnumerable<T> Reorganize<T>(this IEnumerable<T> collection, int groupCount)
        {
            if(groupCount <= 0)
                throw new ArgumentOutOfRangeException();

            // A single group would leave the order unchanged, so the input is returned as is,
            // without copying.
            if(groupCount == 1)
                return collection;

            var list = collection.ToList();
            int leftOver = list.Count;
            // This is a ceiling division; for an empty list it gives (-1) / groupCount + 1 = 1
            // because integer division truncates toward zero, so there are no groups and the
            // result is empty.
            int groupSize = (leftOver - 1) / groupCount + 1;
            var val = list
                            .Select((value, index) => new {value, index})
                            .GroupBy(arg => arg.index / groupSize);

            return MergeCollections(val.Select(group => group.Select(arg => arg.value)).ToArray());
        }

        /// <summary>
        /// A missing key gives default(V), which is null only for reference types and zero or empty
        /// for value types.
        /// </summary>
        public static V GetValueOrNull<K, V>(this IDictionary<K, V> dictionary, K key)
        {
            V value;
            if(dictionary.TryGetValue(key, out value))
                return value;
            return default(V);
        }

        /// <summary>
        /// Batch element produced by BatchEx: Items holds the batch, Index is its zero-based
        /// position, and IsLast is set only on the final batch.
        /// </summary>
        public class BatchInfo<T>
        {
            public IEnumerable<T> Items;
            public bool IsLast;
            public int Index;
        }
    }
}
