/*
 * Converts raw Gmail messages into a WelrafenImage with one MailMessage per input message, in
 * input order. Each message gets its ids, labels and size estimate, a body decoded from the first
 * part that carries data, all headers grouped by name with From, To and Subject lifted out, and a
 * UTC time taken from the internal date.
 */
using ElsaTia;
using Google.Apis.Gmail.v1.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BradaLin.Google.Mail
{
    public static class MailWelrafenImageCreator
    {
        public static WelrafenImage ConvertToWelrafenImage(List<Message> info)
        {
            var image = new WelrafenImage
            {
                CreatedAt = DateTime.Now,
                MailMessages = new List<MailMessage>(info.Count)
            };

            foreach (var rawMessage in info)
            {
                // A missing size estimate is stored as -1.
                var convertedMessage = new MailMessage
                {
                    Id = rawMessage.Id,
                    ThreadId = rawMessage.ThreadId,
                    SizeEstimate = rawMessage.SizeEstimate ?? -1
                };

                // A message with no label ids gets no labels.
                foreach (var label in rawMessage.LabelIds ?? new List<string>())
                {
                    convertedMessage.LabelIds.Add(label);
                }

                FillMessageBody(rawMessage, convertedMessage);

                FillHeaders(rawMessage, convertedMessage);
                // InternalDate counts milliseconds since the Unix epoch.
                convertedMessage.UtcDateTime = ToUtcDateTime(rawMessage.InternalDate);

                image.MailMessages.Add(convertedMessage);
            }

            return image;
        }

        static DateTime ToUtcDateTime(long? epochTime)
        {
            // A missing date becomes default(DateTime), that is 0001-01-01.
            if (epochTime == null) return default(DateTime);

            DateTime baseTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            // For example, 86400000 gives 1970-01-02 00:00 UTC.
            return baseTime.AddMilliseconds((double)epochTime);
        }

        static void FillHeaders(Message rawMessage, MailMessage convertedMessage)
        {
            foreach (var header in rawMessage.Payload.Headers)
            {
                // Repeated headers share one key; two "Received" headers give one entry with two
                // values in arrival order. For From, To and Subject, the last occurrence wins.
                if (!convertedMessage.Headers.ContainsKey(header.Name))
                {
                    convertedMessage.Headers.Add(header.Name, new List<string>());
                }
                convertedMessage.Headers[header.Name].Add(header.Value);

                switch (header.Name)
                {
                    case "From":
                        convertedMessage.From = header.Value;
                        break;
                    case "To":
                        convertedMessage.To = header.Value;
                        break;
                    case "Subject":
                        convertedMessage.Subject = header.Value;
                        break;
                }
            }
        }

        static void FillMessageBody(Message rawMessage, MailMessage convertedMessage)
        {
            // A single-part message carries its data directly on the payload body.
            var rawBody = rawMessage.Payload.Body.Data;
            if (rawBody != null)
            {
                convertedMessage.Body = GetBody(rawBody);
                return;
            }

            var part = rawMessage.Payload.Parts?.FirstOrDefault();
            // A multipart container has no data of its own; its first part is taken instead.
            while (part?.Body?.Data == null && part?.Parts != null)
                part = part.Parts.FirstOrDefault();
            // If no part carries data, Body is left unset.
            if (part?.Body?.Data != null)
            {
                convertedMessage.Body = GetBody(part.Body.Data);
            }
        }

        static string GetBody(string base64Body)
        {
            // Gmail bodies use the URL-safe Base64 alphabet, so '-' and '_' are mapped back to '+'
            // and '/' before standard decoding, and the bytes are read as UTF-8.
            var data = Convert.FromBase64String(base64Body.Replace('-', '+').Replace('_', '/'));
            return Encoding.UTF8.GetString(data);
        }
    }
}
