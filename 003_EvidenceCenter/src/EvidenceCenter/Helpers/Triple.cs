/*
 * Mutable generic holder whose three public fields are set by the constructor and can be
 * reassigned later.
 */
namespace EvidenceCenter.Helpers
{
    public class Triple<T1, T2, T3>
    {
        public T1 First;
        public T2 Second;
        public T3 Third;

        public Triple(T1 first, T2 second, T3 third)
        {
            First = first;
            Second = second;
            Third = third;
        }
    }
}
