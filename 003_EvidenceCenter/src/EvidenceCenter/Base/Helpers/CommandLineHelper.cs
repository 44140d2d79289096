using System.Linq;

namespace EvidenceCenter.Base.Helpers
{
    public static class CommandLineHelper
    {
        /// <summary>
        /// The first element is the executable path, so it is searched too.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<string> Args
        {
            get
            {
                return System.Environment.GetCommandLineArgs();
            }
        }

        /// <summary>
        /// Matches a whole argument, ignoring case.
        /// </summary>
        public static bool HasParameter(string name)
        {
            return Args.Any(param => param.Equals(name, System.StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Takes the first argument that starts with name, so "--config" also matches
        /// "--configX=1". The value is everything after the first '=', so "--config=a=b" gives
        /// "a=b"; a bare switch gives an empty string.
        /// </summary>
        public static string GetParameterValue(string name)
        {
            string parameter = Args.FirstOrDefault(arg => arg.StartsWith(name, System.StringComparison.InvariantCultureIgnoreCase));
            if (string.IsNullOrEmpty(parameter))
                return string.Empty;

            string[] parts = parameter.Split(new[] { '=' }, 2);
            if (parts.Length == 2)
                return parts[1].Trim(' ', '\t');
            return string.Empty;
        }
    }
}
