/*
 * Pages through the Gmail message list of the authenticated user ("me"), including spam and trash,
 * and gathers every page's entries into one list. It returns null as soon as a page request throws
 * a GoogleApiException.
 */
using Google;
using Google.Apis.Gmail.v1;
using Google.Apis.Gmail.v1.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using BradaLin.Utils;

namespace BradaLin.Google.Mail
{
    class ListMessagesTask : DownloaderTask<GmailService,  List<Message>>
    {
        protected async override Task<List<Message>> DoRun(GmailService service)
        {

            var request = service.Users.Messages.List("me");
            request.IncludeSpamTrash = true;
            var messages = new List<Message>();

            do
            {
                ListMessagesResponse response;
                try
                {
                    response = await GoogleRequestHelper.Execute(ct => request.ExecuteAsync(ct), CancellationToken);
                }
                catch (GoogleApiException e)
                {
                    Log.LogError("Messages listing failed.", e);
                    return null;
                }

                // A page can come back with no Messages collection, for example on an empty
                // mailbox.
                if (response.Messages != null)
                {
                    messages.AddRange(response.Messages);
                }
                // The next page token drives the loop: an empty or missing token ends it.
                request.PageToken = response.NextPageToken;

                // Each page raises both Estimation and Progress by one, so after three pages both
                // read 3.
                ++Estimation;
                ++Progress;
            }
            while(!string.IsNullOrEmpty(request.PageToken));
            return messages;
        }
    }
}
