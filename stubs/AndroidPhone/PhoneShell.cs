// Stand-in for an Android phone (see Program.cs): a small shell behind shell: and exec: with the commands the
// host program sends (getprop, id, su, su -c, cat, ls, cd, dd, stty, busybox/toybox base64, echo, exit),
// pipes, "&&", ";" and redirections to /dev/null. With a PTY, input is echoed and output line ends become
// "\r\n" until "stty raw"; stdout and stderr both reach the host, as adbd gives them without the shell protocol.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace AndroidPhone
{
    internal sealed class PhoneShell
    {
        public static readonly HashSet<string> KnownBackupFlags = new HashSet<string>
        {
            "-apk", "-noapk", "-obb", "-noobb", "-shared", "-noshared", "-all", "-system", "-nosystem",
            "-widgets", "-nowidgets", "-keyvalue", "-nokeyvalue", "-compress", "-nocompress"
        };

        private readonly AdbStream stream;
        private readonly bool pty;
        private readonly StandInPhone phone;
        private readonly PhoneStorage storage;
        private readonly List<byte> pendingInput = new List<byte>();
        private bool raw;
        private bool root;
        private string cwd = "/";

        public PhoneShell(AdbStream stream, bool pty)
        {
            this.stream = stream;
            this.pty = pty;
            phone = stream.Phone;
            storage = phone.Storage;
        }

        private sealed class ExitShell : Exception
        {
        }

        /// <summary>Runs the service's command line, or an interactive shell when there is none.</summary>
        public void RunService(string command)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(command))
                    Interactive();
                else
                    RunLine(command);
            }
            catch (ExitShell)
            {
            }
        }

        private string Prompt => root ? "root@standin:/ # " : "shell@standin:/ $ ";

        private void Interactive()
        {
            while (true)
            {
                if (pty)
                    Terminal(Encoding.UTF8.GetBytes(Prompt));
                var line = ReadLine();
                if (line == null)
                    return;
                try
                {
                    RunLine(line);
                }
                catch (ExitShell)
                {
                    return;
                }
            }
        }

        /// <summary>Next input line (the terminal echoes it); null once the stream has closed.</summary>
        private string ReadLine()
        {
            while (true)
            {
                var end = pendingInput.FindIndex(b => b == '\n' || b == '\r');
                if (end >= 0)
                {
                    var line = Encoding.UTF8.GetString(pendingInput.Take(end).ToArray());
                    var consumed = end + 1;
                    if (pendingInput[end] == '\r' && pendingInput.Count > consumed && pendingInput[consumed] == '\n')
                        consumed++;
                    pendingInput.RemoveRange(0, consumed);
                    if (pty)
                        Terminal(Encoding.UTF8.GetBytes(line + "\n"));
                    return line;
                }
                var data = stream.Read();
                if (data == null)
                    return null;
                pendingInput.AddRange(data);
            }
        }

        /// <summary>Bytes to the host through the terminal.</summary>
        private void Terminal(byte[] data, int offset, int count)
        {
            if (pty && !raw)
            {
                var converted = new List<byte>(count + 16);
                for (int i = offset; i < offset + count; i++)
                {
                    if (data[i] == '\n')
                        converted.Add((byte)'\r');
                    converted.Add(data[i]);
                }
                stream.Write(converted.ToArray());
            }
            else
            {
                stream.Write(data, offset, count);
            }
        }

        private void Terminal(byte[] data) => Terminal(data, 0, data.Length);

        #region parsing

        private sealed class Word
        {
            public string Text;
            public bool Glob;
            public bool Operator;
        }

        private static List<Word> Tokenize(string line)
        {
            var words = new List<Word>();
            var current = new StringBuilder();
            bool inWord = false, glob = false;
            void Finish()
            {
                if (inWord)
                    words.Add(new Word { Text = current.ToString(), Glob = glob });
                current.Clear();
                inWord = glob = false;
            }
            for (int i = 0; i < line.Length; i++)
            {
                var c = line[i];
                if (c == '\'')
                {
                    var close = line.IndexOf('\'', i + 1);
                    if (close < 0) close = line.Length;
                    current.Append(line, i + 1, close - i - 1);
                    inWord = true;
                    i = close;
                }
                else if (c == '"')
                {
                    inWord = true;
                    for (i++; i < line.Length && line[i] != '"'; i++)
                    {
                        if (line[i] == '\\' && i + 1 < line.Length && "\"\\$`".IndexOf(line[i + 1]) >= 0)
                            i++;
                        current.Append(line[i]);
                    }
                }
                else if (c == '\\' && i + 1 < line.Length)
                {
                    current.Append(line[++i]);
                    inWord = true;
                }
                else if (char.IsWhiteSpace(c))
                {
                    Finish();
                }
                else if (c == '|' || c == ';' || (c == '&' && i + 1 < line.Length && line[i + 1] == '&'))
                {
                    Finish();
                    var op = c == '&' ? "&&" : c.ToString();
                    if (c == '&') i++;
                    words.Add(new Word { Text = op, Operator = true });
                }
                else if (c == '>')
                {
                    var fd = inWord && current.ToString() == "2" ? "2" : "";
                    if (fd == "2") { current.Clear(); inWord = false; }
                    Finish();
                    var op = fd + ">";
                    if (i + 2 < line.Length && line[i + 1] == '&' && char.IsDigit(line[i + 2]))
                    {
                        op += "&" + line[i + 2];
                        i += 2;
                    }
                    words.Add(new Word { Text = op, Operator = true });
                }
                else
                {
                    if (c == '*') glob = true;
                    current.Append(c);
                    inWord = true;
                }
            }
            Finish();
            return words;
        }

        private sealed class Command
        {
            public readonly List<string> Args = new List<string>();
            public bool StdoutNull;
            public bool StderrNull;
        }

        /// <summary>Runs one command line; the exit code of its last pipeline.</summary>
        private int RunLine(string line)
        {
            var words = Tokenize(line);
            int status = 0;
            var pipeline = new List<Command> { new Command() };
            string pendingJoin = null;
            for (int i = 0; i <= words.Count; i++)
            {
                var w = i < words.Count ? words[i] : new Word { Text = ";", Operator = true };
                if (!w.Operator)
                {
                    pipeline.Last().Args.AddRange(Expand(w));
                    continue;
                }
                switch (w.Text)
                {
                    case "|":
                        pipeline.Add(new Command());
                        break;
                    case ">":
                    case "2>":
                        // Any target but /dev/null fails as read-only, even in a folder where a
                        // phone's shell could create the file. A missing target gives an empty
                        // name.
                        var target = i + 1 < words.Count && !words[i + 1].Operator ? words[++i].Text : "";
                        if (target != "/dev/null")
                        {
                            Error($"/system/bin/sh: can't create {target}: Read-only file system\n", null);
                            return 1;
                        }
                        if (w.Text == ">") pipeline.Last().StdoutNull = true; else pipeline.Last().StderrNull = true;
                        break;
                    case "2>&1":
                        // Accepted but without effect: stderr always goes to the terminal, so in a
                        // pipe it never reaches the next command as it would in sh.
                        break;
                    default: // ";" or "&&"
                        if (pipeline.Any(c => c.Args.Count > 0) && (pendingJoin != "&&" || status == 0))
                            status = RunPipeline(pipeline);
                        else if (pendingJoin == "&&" && status != 0)
                        {
                            // skipped
                        }
                        pendingJoin = w.Text;
                        pipeline = new List<Command> { new Command() };
                        break;
                }
            }
            return status;
        }

        private IEnumerable<string> Expand(Word word)
        {
            if (!word.Glob)
                return new[] { word.Text };
            var matches = storage.Glob(cwd, word.Text);
            return matches.Count > 0 ? (IEnumerable<string>)matches : new[] { word.Text };
        }

        #endregion

        #region running

        /// <summary>Where a command's output goes.</summary>
        private abstract class Sink
        {
            public abstract void Write(byte[] data, int offset, int count);
            public virtual void End() { }
            public void Write(string text) { var b = Encoding.UTF8.GetBytes(text); Write(b, 0, b.Length); }
        }

        private sealed class TerminalSink : Sink
        {
            private readonly PhoneShell shell;
            public TerminalSink(PhoneShell shell) { this.shell = shell; }
            public override void Write(byte[] data, int offset, int count) => shell.Terminal(data, offset, count);
        }

        private sealed class NullSink : Sink
        {
            public override void Write(byte[] data, int offset, int count) { }
        }

        /// <summary>base64 as busybox and toybox print it: 76 characters a line.</summary>
        private sealed class Base64Sink : Sink
        {
            private readonly Sink next;
            private readonly List<byte> pending = new List<byte>();
            private int column;
            public Base64Sink(Sink next) { this.next = next; }

            public override void Write(byte[] data, int offset, int count)
            {
                for (int i = offset; i < offset + count; i++)
                    pending.Add(data[i]);
                var whole = pending.Count / 57 * 57;
                if (whole > 0)
                {
                    Emit(Convert.ToBase64String(pending.Take(whole).ToArray()));
                    pending.RemoveRange(0, whole);
                }
            }

            public override void End()
            {
                if (pending.Count > 0)
                    Emit(Convert.ToBase64String(pending.ToArray()));
                if (column > 0)
                    next.Write("\n");
                next.End();
            }

            private void Emit(string text)
            {
                var sb = new StringBuilder();
                foreach (var c in text)
                {
                    sb.Append(c);
                    if (++column == 76)
                    {
                        sb.Append('\n');
                        column = 0;
                    }
                }
                next.Write(sb.ToString());
            }
        }

        private int RunPipeline(List<Command> pipeline)
        {
            var terminal = new TerminalSink(this);
            var status = 0;
            for (int i = 0; i < pipeline.Count; i++)
            {
                var command = pipeline[i];
                var stderr = command.StderrNull ? (Sink)new NullSink() : terminal;
                Sink stdout = command.StdoutNull ? (Sink)new NullSink() : terminal;
                if (i + 1 < pipeline.Count)
                {
                    // The only filters read from a pipe are base64 and cat; others leave their input unread.
                    var next = pipeline[i + 1];
                    var nextOut = next.StdoutNull ? (Sink)new NullSink() : terminal;
                    if (IsBase64Filter(next.Args))
                    {
                        var filter = new Base64Sink(nextOut);
                        status = Run(command.Args, stdout: filter, stderr: stderr);
                        filter.End();
                        status = 0;
                        i++;
                        continue;
                    }
                    if (next.Args.Count == 1 && next.Args[0] == "cat")
                    {
                        status = Run(command.Args, nextOut, stderr);
                        i++;
                        continue;
                    }
                    stdout = new NullSink();
                }
                status = Run(command.Args, stdout, stderr);
            }
            return status;
        }

        private bool IsBase64Filter(List<string> args)
        {
            if (args.Count == 2 && args[1] == "base64")
                return (args[0] == "busybox" && phone.Options.Busybox) || (args[0] == "toybox" && phone.Options.Toybox);
            return args.Count == 1 && args[0] == "base64" && phone.Options.Toybox;
        }

        private int NotFound(string name, Sink stderr)
        {
            stderr.Write($"/system/bin/sh: {name}: not found\n");
            return 127;
        }

        private void Error(string text, Sink stderr) => (stderr ?? new TerminalSink(this)).Write(text);

        private int Run(List<string> args, Sink stdout, Sink stderr)
        {
            if (args.Count == 0)
                return 0;
            var name = args[0];
            switch (name)
            {
                case "exit":
                    throw new ExitShell();
                case "echo":
                    // Options such as -n are printed as words, unlike the shells' echo.
                    stdout.Write(string.Join(" ", args.Skip(1)) + "\n");
                    return 0;
                case "getprop":
                    return GetProp(args, stdout);
                case "id":
                    stdout.Write(root ? "uid=0(root) gid=0(root) groups=0(root) context=u:r:su:s0\n"
                                      : "uid=2000(shell) gid=2000(shell) groups=2000(shell),1004(input),1007(log),1011(adb),1015(sdcard_rw),1028(sdcard_r),3003(inet) context=u:r:shell:s0\n");
                    return 0;
                case "su":
                    return Su(args, stdout, stderr);
                case "cd":
                    return Cd(args, stderr);
                case "cat":
                    return Cat(args, stdout, stderr);
                case "ls":
                    return Ls(args, stdout, stderr);
                case "dd":
                    return Dd(args, stdout, stderr);
                case "stty":
                    if (!phone.Options.Stty)
                        return NotFound(name, stderr);
                    if (args.Skip(1).Contains("raw")) raw = true;
                    if (args.Skip(1).Contains("-raw") || args.Skip(1).Contains("sane")) raw = false;
                    return 0;
                case "busybox":
                    if (!phone.Options.Busybox)
                        return NotFound(name, stderr);
                    if (args.Count > 1)
                        return Run(args.Skip(1).ToList(), stdout, stderr);
                    stdout.Write("BusyBox v1.29.3-standin (2019-01-01 00:00:00 UTC) multi-call binary.\n" +
                                 "Usage: busybox [function [arguments]...]\n\n" +
                                 "Currently defined functions:\n\tbase64, cat, dd, echo, id, ls, stty\n");
                    return 0;
                case "toybox":
                    if (!phone.Options.Toybox)
                        return NotFound(name, stderr);
                    if (args.Count > 1)
                        return Run(args.Skip(1).ToList(), stdout, stderr);
                    stdout.Write("base64 cat dd echo getprop id ls stty\n");
                    return 0;
                case "base64":
                    if (!phone.Options.Toybox)
                        return NotFound(name, stderr);
                    // Used alone, base64 reads no input and prints nothing, unlike toybox, which
                    // encodes stdin. Encoding happens only when RunPipeline sees it as a filter
                    // after a pipe.
                    return 0;
                default:
                    return NotFound(name, stderr);
            }
        }

        private int GetProp(List<string> args, Sink stdout)
        {
            var o = phone.Options;
            var props = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                { "ro.build.version.release", o.AndroidVersion },
                { "ro.product.model", o.Model },
                { "ro.product.manufacturer", o.Manufacturer },
                { "ro.product.device", "standin" },
                { "ro.serialno", o.Serial }
            };
            if (args.Count > 1)
                stdout.Write((props.TryGetValue(args[1], out var value) ? value : (args.Count > 2 ? args[2] : "")) + "\n");
            else
                stdout.Write(string.Concat(props.Select(p => $"[{p.Key}]: [{p.Value}]\n")));
            return 0;
        }

        private int Su(List<string> args, Sink stdout, Sink stderr)
        {
            if (!phone.Options.Rooted)
                return NotFound("su", stderr);
            var wasRoot = root;
            root = true;
            try
            {
                var c = args.IndexOf("-c");
                if (c > 0)
                    return c + 1 < args.Count ? RunLine(string.Join(" ", args.Skip(c + 1))) : 0;
                // A root shell reading the rest of the input; it ends with "exit" or the stream.
                Interactive();
                return 0;
            }
            catch (ExitShell)
            {
                return 0;
            }
            finally
            {
                root = wasRoot;
            }
        }

        private int Cd(List<string> args, Sink stderr)
        {
            var target = PhoneStorage.Combine(cwd, args.Count > 1 ? args[1] : "/");
            if (!storage.IsFolder(storage.Resolve(target)))
            {
                stderr.Write($"/system/bin/sh: cd: {args[1]}: No such file or directory\n");
                return 2;
            }
            cwd = target;
            return 0;
        }

        private int Cat(List<string> args, Sink stdout, Sink stderr)
        {
            var status = 0;
            foreach (var arg in args.Skip(1))
            {
                var path = PhoneStorage.Combine(cwd, arg);
                var text = storage.ReadText(path);
                if (text != null)
                {
                    stdout.Write(text);
                }
                else if (storage.IsBlockDevice(path))
                {
                    if (!root) { stderr.Write($"cat: {arg}: Permission denied\n"); status = 1; continue; }
                    foreach (var piece in storage.ReadBlockDevice(path))
                        stdout.Write(piece.Array, piece.Offset, piece.Count);
                }
                else
                {
                    stderr.Write(storage.IsFolder(path) ? $"cat: {arg}: Is a directory\n" : $"cat: {arg}: No such file or directory\n");
                    status = 1;
                }
            }
            return status;
        }

        private int Ls(List<string> args, Sink stdout, Sink stderr)
        {
            var flags = string.Concat(args.Skip(1).Where(a => a.StartsWith("-")).Select(a => a.Substring(1)));
            var targets = args.Skip(1).Where(a => !a.StartsWith("-")).ToList();
            if (targets.Count == 0)
                targets.Add(".");
            var status = 0;
            foreach (var target in targets)
            {
                var path = PhoneStorage.Combine(cwd, target);
                if (!storage.Exists(path))
                {
                    stderr.Write($"ls: {target}: No such file or directory\n");
                    status = 1;
                    continue;
                }
                var entries = storage.IsFolder(path) && !flags.Contains("d") ? storage.Children(path).ToList() : new List<string> { path };
                foreach (var entry in entries)
                {
                    var shown = flags.Contains("d") ? target : entry.Substring(entry.LastIndexOf('/') + 1);
                    if (!flags.Contains("l"))
                    {
                        stdout.Write(shown + "\n");
                        continue;
                    }
                    if (storage.IsLink(entry, out var linkTarget))
                        stdout.Write($"lrwxrwxrwx root     root              2019-01-01 00:00 {shown} -> {linkTarget}\n");
                    else if (storage.IsFolder(entry))
                        stdout.Write($"drwxr-xr-x root     root              2019-01-01 00:00 {shown}\n");
                    else if (storage.IsBlockDevice(entry))
                        stdout.Write($"brw------- root     root     179,   0 2019-01-01 00:00 {shown}\n");
                    else
                        stdout.Write($"-r--r--r-- root     root            0 2019-01-01 00:00 {shown}\n");
                }
            }
            return status;
        }

        private int Dd(List<string> args, Sink stdout, Sink stderr)
        {
            // Only if= and bs= are used, and bs only for the record count. count=, skip= and of=
            // are ignored, unlike dd, which stops, skips or writes as they say.
            var options = args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
            if (!options.TryGetValue("if", out var input))
            {
                stderr.Write("dd: reading from stdin is not supported here\n");
                return 1;
            }
            var path = PhoneStorage.Combine(cwd, input);
            if (!storage.IsBlockDevice(path) && storage.ReadText(path) == null)
            {
                stderr.Write($"dd: {input}: No such file or directory\n");
                return 1;
            }
            if (storage.IsBlockDevice(path) && !root)
            {
                stderr.Write($"dd: {input}: Permission denied\n");
                return 1;
            }
            var blockSize = options.TryGetValue("bs", out var bs) && int.TryParse(bs, out var parsed) && parsed > 0 ? parsed : 512;
            var watch = Stopwatch.StartNew();
            long total = 0;
            if (storage.IsBlockDevice(path))
            {
                foreach (var piece in storage.ReadBlockDevice(path))
                {
                    stdout.Write(piece.Array, piece.Offset, piece.Count);
                    total += piece.Count;
                }
            }
            else
            {
                var bytes = Encoding.UTF8.GetBytes(storage.ReadText(path));
                stdout.Write(bytes, 0, bytes.Length);
                total = bytes.Length;
            }
            var seconds = Math.Max(watch.Elapsed.TotalSeconds, 0.001);
            var records = $"{total / blockSize}+{(total % blockSize == 0 ? 0 : 1)}";
            stderr.Write($"{records} records in\n{records} records out\n{total} bytes transferred in {seconds:0.000} secs ({(long)(total / seconds)} bytes/sec)\n");
            return 0;
        }

        #endregion

        /// <summary>
        /// The arguments of a backup: service: "'-apk' '-all'" (Android 5 and later, quoted words) or
        /// "-apk:-all" (before, colon separated).
        /// </summary>
        public static List<string> SplitBackupArguments(string arguments)
        {
            arguments = arguments.TrimEnd('\0');
            if (arguments.IndexOf('\'') >= 0 || arguments.IndexOf(' ') >= 0)
                return Tokenize(arguments).Where(w => !w.Operator).Select(w => w.Text).ToList();
            return arguments.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }
}
