namespace Fennetor.IO
{
    /// <summary>
    /// Stands in for Fennetor.IO.Directory.EnsureExistence (Fennetor.IO, not written yet) until
    /// that class exists; then this internal copy can go (the compiler prefers it meanwhile).
    /// </summary>
    internal static class Directory
    {
        /// <summary>
        /// Creates the folder if it is missing and returns its path.
        /// </summary>
        public static string EnsureExistence(string path)
        {
            System.IO.Directory.CreateDirectory(path);
            return path;
        }
    }
}
