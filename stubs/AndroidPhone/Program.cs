// Stand-in for an Android phone attached over USB. It listens on 127.0.0.1:<port>, where the WinUsbNet
// stand-in (stubs/WinUsbNet) looks for "USB devices", and speaks the ADB transport there: CNXN/AUTH (with the
// "Allow USB debugging?" prompt), OPEN/OKAY/WRTE/CLSE streams, the shell: and exec: services (getprop, id,
// su, su -c, cat of the partition tables, ls of by-name, dd of partitions served from given files, stty,
// busybox/toybox base64) and backup: (answered with a given file after the user "confirms" on the phone).
// The phone's console shows the prompt states and takes: allow, deny, confirm, unplug, plug, quit.
using System;
using System.Threading;

namespace AndroidPhone
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            PhoneOptions options;
            try
            {
                options = PhoneOptions.Parse(args);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine(PhoneOptions.Usage);
                return 2;
            }

            using (var phone = new StandInPhone(options, Console.Out))
            {
                phone.Plug();
                Console.Out.WriteLine($"Phone {options.Serial} plugged in at 127.0.0.1:{options.Port}");
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    switch (line.Trim().ToLowerInvariant())
                    {
                        case "allow": phone.AnswerPrompt(true); break;
                        case "deny": phone.AnswerPrompt(false); break;
                        case "confirm": phone.AnswerPrompt(true); break;
                        case "unplug": phone.Unplug(); break;
                        case "plug": phone.Plug(); break;
                        case "quit": return 0;
                        case "": break;
                        default: Console.Out.WriteLine(PhoneOptions.Usage); break;
                    }
                }
                // Without a console (started in the background) the phone runs until it is stopped.
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
