using System.Collections.Generic;

namespace EvidenceCenter.SearchAlgorithmEngine.AhoCorasick
{
    /// <summary>
    /// Aho-Corasick search of many byte patterns in one pass over the data. The keyword trie is turned into a
    /// full transition table (256 entries a state), so every data byte costs one table lookup.
    /// </summary>
    public class StringSearch
        : IStringSearchAlgorithm
    {
        private const int AlphabetSize = 256;

        /// <summary>
        /// Transitions of every state; state 0 is the root
        /// </summary>
        private readonly List<int[]> transitions = new List<int[]>();

        /// <summary>
        /// Patterns ending in every state, including those reached through failure links
        /// </summary>
        private readonly List<Pattern[]> outputs = new List<Pattern[]>();

        public StringSearch(Pattern[] patterns)
        {
            var own = new List<List<Pattern>>();
            AddState(own);

            foreach (var pattern in patterns)
            {
                // An empty pattern would match everywhere and carries no signature.
                if (pattern.Bytes.Length == 0)
                {
                    continue;
                }

                int state = 0;
                foreach (var b in pattern.Bytes)
                {
                    if (transitions[state][b] == 0)
                    {
                        transitions[state][b] = AddState(own);
                    }
                    state = transitions[state][b];
                }
                own[state].Add(pattern);
            }

            // Breadth-first: the failure state of a state is always shallower, so it is complete when used.
            var failure = new int[transitions.Count];
            var queue = new Queue<int>();
            outputs.AddRange(new Pattern[transitions.Count][]);
            outputs[0] = own[0].ToArray();
            for (int b = 0; b < AlphabetSize; b++)
            {
                int child = transitions[0][b];
                if (child != 0)
                {
                    queue.Enqueue(child);
                }
            }

            while (queue.Count > 0)
            {
                int state = queue.Dequeue();
                var stateOutput = new List<Pattern>(own[state]);
                stateOutput.AddRange(outputs[failure[state]]);
                outputs[state] = stateOutput.ToArray();

                int[] next = transitions[state];
                int[] fallback = transitions[failure[state]];
                for (int b = 0; b < AlphabetSize; b++)
                {
                    if (next[b] == 0)
                    {
                        next[b] = fallback[b];
                    }
                    else
                    {
                        failure[next[b]] = fallback[b];
                        queue.Enqueue(next[b]);
                    }
                }
            }
        }

        private int AddState(List<List<Pattern>> own)
        {
            transitions.Add(new int[AlphabetSize]);
            own.Add(new List<Pattern>());
            return transitions.Count - 1;
        }

        public StringSearchResult FindFirst(byte[] data, int start, int length)
        {
            int state = 0;
            for (int i = start; i < start + length; i++)
            {
                state = transitions[state][data[i]];
                var found = outputs[state];
                if (found.Length > 0)
                {
                    return new StringSearchResult(i - found[0].Bytes.Length + 1, found[0]);
                }
            }

            return StringSearchResult.Empty;
        }

        public IEnumerable<StringSearchResult> FindAll(byte[] data, int start, int length)
        {
            var results = new List<StringSearchResult>();
            int state = 0;
            for (int i = start; i < start + length; i++)
            {
                state = transitions[state][data[i]];
                foreach (var pattern in outputs[state])
                {
                    results.Add(new StringSearchResult(i - pattern.Bytes.Length + 1, pattern));
                }
            }

            return results;
        }
    }
}
