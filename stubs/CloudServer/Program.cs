// Stand-in for the Google and iCloud servers (see CloudServer.cs): starts the server on
// 127.0.0.1 and runs until Enter is pressed or the process is stopped.
using System;
using System.Threading;

namespace CloudServer
{
    public static class Program
    {
        /// <summary>
        /// Usage: CloudServer.exe --data FOLDER [--port N]. Port 0 or none picks a free port. Prints
        /// the base URL to give the program (app setting "cloudServerUrl").
        /// </summary>
        public static int Main(string[] args)
        {
            string data = null;
            var port = 0;
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data") data = args[i + 1];
                else if (args[i] == "--port") port = int.Parse(args[i + 1]);
            }
            if (data == null)
            {
                Console.Error.WriteLine("Usage: CloudServer.exe --data FOLDER [--port N]");
                return 2;
            }

            using (var server = new CloudServer(data))
            {
                Console.WriteLine(server.Start(port));
                if (Console.IsInputRedirected)
                    Thread.Sleep(Timeout.Infinite);
                Console.ReadLine();
            }
            return 0;
        }
    }
}
