/*
 * Reads ADB shell output as a sequence of data chunks and joins the chunks into strings. Every
 * reader funnels into ReadUntil, whose two flags choose whether a close message, a receive
 * timeout, or both end the sequence; the wrappers only fix those flags. ReadUntil and the device
 * overload of ReadUntilClose are iterators, so no connection is opened, no message received and no
 * null check made until the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbMessages;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync
{
    internal static class ShellConnection
    {
        private const int DefaultMaxTimoutCount = 5;

        public static IEnumerable<byte[]> ReadUntilClose(AndroidDevice device, string command)
        {
            // The connection is disposed when enumeration completes, or when it is abandoned and
            // its enumerator is disposed.
            using (var connection = OpenMessage.OpenShellConnection(device, command))
            {
                if (connection == null)
                {
                    throw new ArgumentNullException(string.Format("Failed connect with command: \"{0}\"", command));
                }

                foreach (var data in ReadUntilClose(connection))
                {
                    yield return data;
                }
            }
        }

        public static string ReadOneStringUntilClose(this AdbConnection connection)
        {
            return ReadUntilClose(connection).ReadAsOneString();
        }

        public static string ReadOneStringUntilTimeout(this AdbConnection connection, int? timeout = null)
        {
            return ReadUntilTimeout(connection, timeout).ReadAsOneString();
        }

        public static string ReadOneStringUntilCloseOrTimeout(this AdbConnection connection, int? timeout = null)
        {
            return ReadUntilCloseOrTimeout(connection, timeout).ReadAsOneString();
        }

        public static string ReadAsOneString(this IEnumerable<byte[]> dataSequence)
        {
            // Each chunk is decoded as UTF-8 on its own, and the pieces are joined with no
            // separator.
            return string.Join(string.Empty, dataSequence.Select(Encoding.UTF8.GetString));
        }

        /// <summary>
        /// could return partial response on timeout
        /// </summary>
        public static IEnumerable<byte[]> ReadUntilCloseOrTimeout(this AdbConnection connection, int? timeout = null)
        {
            return connection.ReadUntil(true, true, timeout);
        }

        public static IEnumerable<byte[]> ReadUntilClose(this AdbConnection connection,
            bool ignoreTimeoutForFirstMessage = false, int? defaultMaxTimeoutCounter = null)
        {
            return connection.ReadUntil(true, false, null, ignoreTimeoutForFirstMessage, defaultMaxTimeoutCounter);
        }

        public static IEnumerable<byte[]> ReadUntilTimeout(this AdbConnection connection, int? timeout = null)
        {
            return connection.ReadUntil(false, true, timeout);
        }

        public static IEnumerable<byte[]> ReadUntil(this AdbConnection connection,
            bool untilClose, bool untilTimeout, int? receiveMessageTimeout = null,
            bool ignoreTimeoutForFirstMessage = false, int? defaultMaxTimeoutCounter = null)
        {
            if (connection == null)
            {
                throw new NullReferenceException("Null connection");
            }

            var currentIterationNumb = 0;
            // Sets how many consecutive timeouts close-only mode allows. With the default 5, five
            // timeouts in a row are retried and the sixth is rethrown.
            var maxTimeoutCounter = defaultMaxTimeoutCounter ?? DefaultMaxTimoutCount;
            while (true)
            {
                connection.Cancellable.ProcessCancel();

                AdbMessage message = null;
                try
                {
                    message = connection.ReceiveMessage(receiveMessageTimeout, true);
                }
                catch (NotImplementedException notimplementExceptionb)
                {
                    // A NotImplementedException from the receive ends the read only when the
                    // device is gone. Otherwise it is logged and the loop goes on with a null
                    // message.
                    if (!connection.CheckIsAlive())
                    {
                        throw new AccessViolationException("Device was disconnected", notimplementExceptionb);
                    }

                    connection.TaskLogger.LogDebugMessage($"Warning: {notimplementExceptionb.Message}");
                }
                catch (TimeoutException)
                {
                    // While nothing has been received, an ignored first-message timeout retries
                    // without limit, because currentIterationNumb stays 0 and the timeout counter
                    // is not spent.
                    if (currentIterationNumb == 0 && ignoreTimeoutForFirstMessage)
                    {
                        continue;
                    }
                    // In timeout mode the first timeout ends the sequence without an error,
                    // keeping whatever was already yielded.
                    if (untilTimeout)
                    {
                        break;
                    }
                    if (maxTimeoutCounter-- > 0)
                    {
                        continue;
                    }
                    throw;
                }

                // Any iteration that gets past the catches resets the timeout budget and counts as
                // received. This includes a null message after a logged NotImplementedException.
                maxTimeoutCounter = defaultMaxTimeoutCounter ?? DefaultMaxTimoutCount;
                currentIterationNumb++;
                if (message == null || message is OkayMessage)
                {
                    continue;
                }
                // Without untilClose, a CloseMessage does not end the sequence and falls through
                // to the unknown-type log below, so timeout-only reads run until a timeout.
                if (untilClose && message is CloseMessage)
                {
                    yield break;
                }
                else if (message is WriteMessage)
                {
                    // Only WriteMessage payloads are yielded, each handed to the caller as it
                    // arrives.
                    yield return message.data;
                }
                else
                {
                    connection.TaskLogger.LogDebugMessage($"Error handling device response: unkwnown message type: {message.Type}");
                }

            }
        }
    }
}
