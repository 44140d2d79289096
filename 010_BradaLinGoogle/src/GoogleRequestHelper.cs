/*
 * Runs one asynchronous Google API call with a retry loop. A successful call takes at least the
 * cooldown in milliseconds before it returns. A GoogleApiException is retried after a wait that
 * doubles each time. The token is passed to the call and to every wait.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BradaLin.Utils;
using Google;

namespace BradaLin.Google
{
    public static class GoogleRequestHelper
    {
        public const int Cooldown = 210;

        public static async Task<TOutput> Execute<TOutput>(Func<CancellationToken, Task<TOutput>> task, CancellationToken token, int cooldown = Cooldown)
        {
            const int maxAttempts = 6;

            var delay = cooldown;
            var attempt = 0;

            while (attempt < maxAttempts)
            {
                attempt++;

                try
                {
                    var timeBeforeRequest = DateTime.Now;

                    var response = await task(token);

                    var timeAfterRequest = DateTime.Now - timeBeforeRequest;

                    // This pads fast calls: with the default 210 and a request that takes 50 ms,
                    // it waits 160 ms more before returning.
                    var remaining = cooldown - (int)timeAfterRequest.TotalMilliseconds;

                    if (remaining > 0)
                        await TaskEx.Delay(remaining, token);

                    var result = response;

                    return result;
                }
                catch (GoogleApiException)
                {
                    if (attempt == maxAttempts)
                        throw;

                    // After the first five failures it waits 210, 420, 840, 1680 and 3360 ms. The
                    // sixth failure is rethrown.
                    await TaskEx.Delay(delay, token);
                    delay *= 2;
                }
            }

            throw new InternalErrorException("Exponential backoff failed to throw exception after last attempt.");
        }
    }
}
