/*
 * Mutable generic container exposing two public fields, First and Second.
 */
namespace BaseHelpers
{
	public class Pair<T1, T2>
	{
		public Pair(T1 first, T2 second)
		{
			First = first;
			Second = second;
		}
		public Pair()
		{
		}
		public T1 First;
		public T2 Second;
	}
}
