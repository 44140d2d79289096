using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace EvidenceCenter.Tests.TaskHost
{
    /// <summary>
    /// Runs a public static method of an assembly in this folder: TaskHost.exe assembly type method [string arguments].
    /// The program finds ApplicationClient.exe in the folder of the running executable; under the test runner that is the
    /// runner's folder, so tests that start the child run their parent side here, beside ApplicationClient.exe.
    /// Prints what the method returns; the exit code is 0, or 1 when the method throws.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            try
            {
                var assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, args[0]));
                var method = assembly.GetType(args[1], true).GetMethod(args[2], BindingFlags.Public | BindingFlags.Static);
                Console.WriteLine(method.Invoke(null, args.Skip(3).Cast<object>().ToArray()));
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return 1;
            }
        }
    }
}
