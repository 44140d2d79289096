// Stand-in for an Android phone (see Program.cs): the adbd services a stream can open.
using System;
using System.IO;
using System.Text;

namespace AndroidPhone
{
    internal static class Services
    {
        /// <summary>The service for an OPEN destination, or null when adbd refuses it.</summary>
        public static Action<AdbStream> Create(AdbSession session, string destination)
        {
            var options = session.Phone.Options;
            if (destination.StartsWith("shell:", StringComparison.Ordinal))
            {
                var command = destination.Substring("shell:".Length);
                // With a PTY, as adbd without the shell protocol gives.
                return stream => new PhoneShell(stream, true).RunService(command);
            }
            if (destination.StartsWith("exec:", StringComparison.Ordinal))
            {
                // Android before 5.0 has no exec: service.
                if (!options.Exec)
                    return null;
                var command = destination.Substring("exec:".Length);
                return stream => new PhoneShell(stream, false).RunService(command);
            }
            if (destination.StartsWith("backup:", StringComparison.Ordinal))
            {
                var arguments = destination.Substring("backup:".Length);
                return stream => Backup(stream, arguments);
            }
            return null;
        }

        /// <summary>
        /// "bu backup": the user confirms on the phone, then the backup stream (the given file) follows.
        /// </summary>
        private static void Backup(AdbStream stream, string arguments)
        {
            var phone = stream.Phone;
            var flags = PhoneShell.SplitBackupArguments(arguments);
            phone.LastBackupArguments = flags;
            phone.Log("Backup requested with arguments: " + string.Join(" ", flags));
            foreach (var flag in flags)
            {
                if (!PhoneShell.KnownBackupFlags.Contains(flag) && flag.StartsWith("-", StringComparison.Ordinal))
                    phone.Log($"bu: unknown option {flag} ignored");
            }
            if (!phone.AskUser(PromptState.ConfirmBackup, phone.Options.BackupDelay, stream.Session))
                return;
            if (string.IsNullOrEmpty(phone.Options.BackupFile))
            {
                phone.Log("Backup finished: nothing to back up");
                return;
            }
            long sent = 0;
            using (var file = File.OpenRead(phone.Options.BackupFile))
            {
                var buffer = new byte[64 * 1024];
                int n;
                while ((n = file.Read(buffer, 0, buffer.Length)) > 0)
                {
                    stream.Write(buffer, 0, n);
                    sent += n;
                }
            }
            phone.Log($"Backup finished: {sent} bytes sent");
        }
    }
}
