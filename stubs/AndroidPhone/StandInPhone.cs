// Stand-in for an Android phone (see Program.cs): the USB plug, one ADB transport at a time, and the
// prompts the user answers on the phone.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AndroidPhone
{
    /// <summary>What the phone's screen asks the user right now.</summary>
    public enum PromptState
    {
        None,
        AllowUsbDebugging,
        ConfirmBackup
    }

    public sealed class StandInPhone : IDisposable
    {
        private readonly object sync = new object();
        private readonly TextWriter log;
        private TcpListener listener;
        private AdbSession session;
        private PromptState prompt;
        private bool? promptAnswer;

        public StandInPhone(PhoneOptions options, TextWriter log = null)
        {
            Options = options;
            this.log = log ?? TextWriter.Null;
            Storage = new PhoneStorage(options);
        }

        public PhoneOptions Options { get; }
        internal PhoneStorage Storage { get; }

        public PromptState Prompt
        {
            get { lock (sync) return prompt; }
        }

        /// <summary>The arguments of the last backup: request, as bu split them.</summary>
        public System.Collections.Generic.IReadOnlyList<string> LastBackupArguments { get; internal set; }

        /// <summary>Starts listening: the phone is attached.</summary>
        public void Plug()
        {
            lock (sync)
            {
                if (listener != null)
                    return;
                listener = new TcpListener(IPAddress.Loopback, Options.Port);
                listener.Start();
                var l = listener;
                new Thread(() => AcceptLoop(l)) { IsBackground = true, Name = "phone accept" }.Start();
            }
        }

        /// <summary>Drops the link and stops listening: the cable is pulled.</summary>
        public void Unplug()
        {
            AdbSession s;
            lock (sync)
            {
                listener?.Stop();
                listener = null;
                s = session;
                session = null;
                SetPrompt(PromptState.None);
            }
            s?.Close();
            Log("USB cable pulled");
        }

        public void Dispose() => Unplug();

        private void AcceptLoop(TcpListener l)
        {
            while (true)
            {
                Socket socket;
                try
                {
                    socket = l.AcceptSocket();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                socket.NoDelay = true;
                lock (sync)
                {
                    if (listener != l || (session != null && !session.Closed))
                    {
                        // One host at a time, as a USB interface claimed by one program.
                        socket.Close();
                        continue;
                    }
                    var descriptors = Encoding.UTF8.GetBytes($"{Options.Serial}\t{Options.Manufacturer}\t{Options.UsbProduct}\n");
                    try
                    {
                        socket.Send(descriptors);
                    }
                    catch (SocketException)
                    {
                        socket.Close();
                        continue;
                    }
                    session = new AdbSession(this, socket);
                    session.Start();
                }
            }
        }

        /// <summary>Answers the prompt on screen (allow / deny the key, confirm the backup).</summary>
        public void AnswerPrompt(bool yes)
        {
            lock (sync)
            {
                if (prompt == PromptState.None)
                    return;
                promptAnswer = yes;
                Monitor.PulseAll(sync);
            }
        }

        /// <summary>
        /// Shows a prompt and waits for the user: after delay milliseconds the answer is "yes"; a negative
        /// delay waits for the console; false also when the link drops.
        /// </summary>
        internal bool AskUser(PromptState state, int delay, AdbSession owner)
        {
            lock (sync)
            {
                SetPrompt(state);
                promptAnswer = null;
                var deadline = DateTime.UtcNow.AddMilliseconds(delay);
                while (promptAnswer == null && !owner.Closed)
                {
                    if (delay < 0)
                    {
                        Monitor.Wait(sync, 200);
                        continue;
                    }
                    var left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0)
                    {
                        promptAnswer = true;
                        break;
                    }
                    Monitor.Wait(sync, Math.Min(left, 200));
                }
                var answer = promptAnswer == true && !owner.Closed;
                SetPrompt(PromptState.None);
                return answer;
            }
        }

        /// <summary>Shows a prompt that the user leaves unanswered.</summary>
        internal void ShowPrompt(PromptState state)
        {
            lock (sync)
                SetPrompt(state);
        }

        private void SetPrompt(PromptState state)
        {
            if (prompt == state)
                return;
            prompt = state;
            switch (state)
            {
                case PromptState.AllowUsbDebugging: Log("Screen: \"Allow USB debugging?\" (allow / deny)"); break;
                case PromptState.ConfirmBackup: Log("Screen: \"Full backup\" - confirm to back up (confirm)"); break;
                default: Log("Screen: home"); break;
            }
        }

        internal void Log(string message)
        {
            lock (log)
                log.WriteLine("[phone {0}] {1}", Options.Serial, message);
            log.Flush();
        }
    }
}
