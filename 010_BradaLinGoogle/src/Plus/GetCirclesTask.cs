/*
 * Downloads the full profile of each person visible in the signed-in user's circles. It pages
 * through the circle list 100 entries at a time and sends one profile request per entry, each
 * through GoogleRequestHelper's cooldown and retry. DoRun reports web and Google API errors
 * through FailureOccured and returns null. Cancellation that arrives wrapped in a WebException is
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using BradaLin.Utils;
using Google;
using Google.Apis.Plus.v1;
using Google.Apis.Plus.v1.Data;

namespace BradaLin.Google.Plus
{
    internal sealed class GetCirclesTask : DownloaderTask<PlusService, IList<Person>>
    {
        public GetCirclesTask()
        {
            Estimation = 2;
        }

        protected override async Task<IList<Person>> DoRun(PlusService service)
        {
            try
            {
                return await ExecuteRequests(service);
            }
            catch (WebException e)
            {
                // A cancelled request can surface as a WebException wrapping
                // OperationCanceledException. It is unwrapped so callers see plain cancellation.
                if (e.InnerException is OperationCanceledException)
                {
                    Log.LogMessage("The 'Get Circles' task is cancelled by user.");
                    throw e.InnerException as OperationCanceledException;
                }
                FailureOccured("Web exception occured during 'Get Circles' task.", e);
                return null;
            }
            catch (GoogleApiException e)
            {
                FailureOccured("Google server reported an error during 'Get Circles' task.", e);
                return null;
            }
        }

        private async Task<IList<Person>> ExecuteRequests(PlusService service)
        {
            var people = new List<Person>();

            // An empty token asks for the first page. Each response's NextPageToken then replaces
            // it.
            var pageToken = string.Empty;

            // If cancellation is seen here rather than inside a request, the loop ends and the
            // profiles gathered so far are returned.
            while (!Cancellation.IsCancellationRequested)
            {
                var listCirclesRequest = service.People.List("me", PeopleResource.ListRequest.CollectionEnum.Visible)
                    .With(circlesRequest => circlesRequest.MaxResults = 100)
                    .With(circlesRequest => circlesRequest.PageToken = pageToken);

                var circlesResponse = await GoogleRequestHelper.Execute(listCirclesRequest.ExecuteAsync, Cancellation);

                // Items can be null. Then only the next page token is read.
                if (circlesResponse.Items != null)
                {
                    // Select is lazy, so each Get request is built as the loop reaches it and
                    // profiles are fetched one after another.
                    var peopleGetRequests = circlesResponse.Items.Select(person => service.People.Get(person.Id));

                    foreach (var request in peopleGetRequests)
                    {
                        var response = await GoogleRequestHelper.Execute(request.ExecuteAsync, Cancellation);

                        Log.LogMessage("Successfully read profile {0}", response.DisplayName);

                        people.Add(response);
                    }
                }

                pageToken = circlesResponse.NextPageToken;
                // A null or empty NextPageToken marks the last page.
                if (string.IsNullOrEmpty(pageToken))
                    break;
            }

            return people;
        }
    }
}
