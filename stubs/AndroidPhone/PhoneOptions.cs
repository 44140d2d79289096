// Stand-in for an Android phone (see Program.cs): what the phone is and what it holds.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace AndroidPhone
{
    /// <summary>How the phone answers the host's RSA key.</summary>
    public enum AuthMode
    {
        /// <summary>USB debugging needs no authorization (old phones, or secure adb off).</summary>
        None,
        /// <summary>The user taps "Allow" after AuthDelay.</summary>
        Allow,
        /// <summary>The user never allows it.</summary>
        Deny,
        /// <summary>The prompt waits for "allow" or "deny" typed on the phone's console.</summary>
        Ask
    }

    /// <summary>Which partition-name table the phone exposes.</summary>
    public enum PartitionTable
    {
        ByName,
        Mtd,
        Emmc,
        Dumchar,
        None
    }

    public class PhoneOptions
    {
        public int Port;
        public string Serial = "STANDIN0001";
        public string Manufacturer = "StandIn";
        public string UsbProduct = "Android";
        public string Model = "StandIn Phone";
        public string AndroidVersion = "9";
        public AuthMode Auth = AuthMode.Allow;
        public int AuthDelay = 300;
        public bool Rooted;
        /// <summary>Whether adbd offers the exec: service (Android 5 and later).</summary>
        public bool Exec = true;
        public bool Stty = true;
        public bool Busybox = true;
        public bool Toybox = true;
        public PartitionTable Table = PartitionTable.ByName;
        /// <summary>Partitions in order, as (name, file); they become /dev/block/mmcblk0p1, p2, ...</summary>
        public readonly List<KeyValuePair<string, string>> Partitions = new List<KeyValuePair<string, string>>();
        /// <summary>File whose bytes answer a backup: request; none gives an empty backup.</summary>
        public string BackupFile;
        /// <summary>Time the user takes to confirm the backup on the phone; negative waits for "confirm".</summary>
        public int BackupDelay = 500;
        /// <summary>The link drops after this many bytes of stream data have been sent (0 = never).</summary>
        public long UnplugAfterBytes;

        public const string Usage =
            "AndroidPhone --port N [--serial S] [--model M] [--manufacturer M] [--usb-product P] [--android-version V]\n" +
            "             [--auth none|allow|deny|ask] [--auth-delay MS] [--rooted] [--no-exec] [--no-stty] [--no-busybox]\n" +
            "             [--no-toybox] [--table byname|mtd|emmc|dumchar|none] [--partition NAME=FILE ...]\n" +
            "             [--backup FILE] [--backup-delay MS (-1 waits for 'confirm')] [--unplug-after-bytes N]\n" +
            "Console: allow | deny | confirm | unplug | plug | quit";

        public static PhoneOptions Parse(string[] args)
        {
            var o = new PhoneOptions();
            for (int i = 0; i < args.Length; i++)
            {
                string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("Missing value after " + args[i]);
                switch (args[i])
                {
                    case "--port": o.Port = int.Parse(Next(), CultureInfo.InvariantCulture); break;
                    case "--serial": o.Serial = Next(); break;
                    case "--model": o.Model = Next(); break;
                    case "--manufacturer": o.Manufacturer = Next(); break;
                    case "--usb-product": o.UsbProduct = Next(); break;
                    case "--android-version": o.AndroidVersion = Next(); break;
                    case "--auth": o.Auth = (AuthMode)Enum.Parse(typeof(AuthMode), Next(), true); break;
                    case "--auth-delay": o.AuthDelay = int.Parse(Next(), CultureInfo.InvariantCulture); break;
                    case "--rooted": o.Rooted = true; break;
                    case "--no-exec": o.Exec = false; break;
                    case "--no-stty": o.Stty = false; break;
                    case "--no-busybox": o.Busybox = false; break;
                    case "--no-toybox": o.Toybox = false; break;
                    case "--table": o.Table = (PartitionTable)Enum.Parse(typeof(PartitionTable), Next(), true); break;
                    case "--partition":
                        var value = Next();
                        var eq = value.IndexOf('=');
                        if (eq <= 0) throw new ArgumentException("--partition wants NAME=FILE");
                        o.Partitions.Add(new KeyValuePair<string, string>(value.Substring(0, eq), value.Substring(eq + 1)));
                        break;
                    case "--backup": o.BackupFile = Next(); break;
                    case "--backup-delay": o.BackupDelay = int.Parse(Next(), CultureInfo.InvariantCulture); break;
                    case "--unplug-after-bytes": o.UnplugAfterBytes = long.Parse(Next(), CultureInfo.InvariantCulture); break;
                    default: throw new ArgumentException("Unknown argument " + args[i]);
                }
            }
            if (o.Port <= 0 || o.Port > 65535)
                throw new ArgumentException("--port is required");
            if (o.Port >= 5554 && o.Port <= 5585)
                throw new ArgumentException("Ports 5554-5585 belong to adb's emulator scan; pick another");
            return o;
        }
    }
}
