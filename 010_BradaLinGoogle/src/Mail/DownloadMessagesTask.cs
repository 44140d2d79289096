using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BradaLin.Utils;
using Google;
using Google.Apis.Gmail.v1;
using Google.Apis.Gmail.v1.Data;

namespace BradaLin.Google.Mail
{
    /// <summary>
    /// What DownloadMessagesTask works on: the signed-in service and the listed message stubs.
    /// </summary>
    sealed class MessagesTaskParams
    {
        public MessagesTaskParams(GmailService service, List<Message> messages)
        {
            Service = service;
            Messages = messages;
        }

        public GmailService Service { get; }

        public List<Message> Messages { get; }
    }

    /// <summary>
    /// Fetches every listed message in full, in chunks of parallel requests; returns null if any
    /// request fails, so a partial list is never returned.
    /// </summary>
    class DownloadMessagesTask : DownloaderTask<MessagesTaskParams, List<Message>>
    {
        private readonly object progressLock = new object();

        protected async override Task<List<Message>> DoRun(MessagesTaskParams input)
        {
            Estimation = input.Messages.Count;
            try
            {
                var messages = await AsyncHelper.ProcessInChunks(input.Messages, async stub =>
                {
                    var request = input.Service.Users.Messages.Get("me", stub.Id);
                    request.Format = UsersResource.MessagesResource.GetRequest.FormatEnum.Full;
                    var message = await GoogleRequestHelper.Execute(ct => request.ExecuteAsync(ct), CancellationToken);
                    lock (progressLock)
                        ++Progress;
                    return message;
                }, Constants.TaskChunkSize, CancellationToken);
                return messages.ToList();
            }
            catch (Exception e) when (e is GoogleApiException || e is AggregateException)
            {
                CancellationToken.ThrowIfCancellationRequested();
                Log.LogError("Messages downloading failed.", e);
                return null;
            }
        }
    }
}
