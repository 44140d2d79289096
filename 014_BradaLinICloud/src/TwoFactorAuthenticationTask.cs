/*
 * Runs a two-factor verification exchange against the iCloud setup endpoints and caches the
 * accepted code process-wide in a static task source. Callers await the static
 * GetVerificationCode, which lets only one caller at a time create a task instance. That instance
 * lists trusted devices, then repeatedly asks for input: a device number triggers an SMS to that
 * device, and a six-character entry is validated as the code. ResetCachedVerificationCode swaps in
 * a fresh source so the next request prompts again.
 */
namespace BradaLin.ICloud
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;
    using BradaLin.Utils;
    using Newtonsoft.Json.Linq;
    using Nito.AsyncEx;

    internal class TwoFactorAuthenticationTask : DownloaderTask<string>
    {
        private readonly string appleId;
        private readonly CookieContainer sessionCookies;

        private static TaskCompletionSource<string> verificationCodeCompletionSource = new TaskCompletionSource<string>();
        private static readonly AsyncLock asyncLock = new AsyncLock();

        public static void ResetCachedVerificationCode()
        {
            // Swapping atomically means callers still awaiting the old task see it cancelled,
            // while later callers get the new, incomplete source.
            Interlocked.Exchange(ref verificationCodeCompletionSource, new TaskCompletionSource<string>())?.TrySetCanceled();
        }

        /// <summary>
        /// Only waits on the cached source; it never starts a prompt, so it completes once another
        /// overload or caller fills the cache.
        /// </summary>
        public static Task<string> GetVerificationCode(string login, string password)
        {
            return verificationCodeCompletionSource.Task;
        }

        public static async Task<string> GetVerificationCode(CookieContainer cookieContainer, string appleId)
        {
            // Fast path with no lock once a code is cached.
            if (!verificationCodeCompletionSource.Task.IsCompleted)
            {
                // Callers that lose the race wait here, then see the completed task and skip the
                // prompt. If Run throws, the source stays incomplete and the next caller prompts
                // again.
                using (await asyncLock.LockAsync())
                {
                    if (!verificationCodeCompletionSource.Task.IsCompleted)
                    {
                        verificationCodeCompletionSource.SetResult(
                            await new TwoFactorAuthenticationTask(cookieContainer, appleId).Run());
                        return verificationCodeCompletionSource.Task.Result;
                    }
                }
            }

            return verificationCodeCompletionSource.Task.Result;
        }

        private TwoFactorAuthenticationTask(CookieContainer cookieContainer, string appleId)
        {
            this.appleId = appleId;
            // A null container is replaced by an empty one, so requests run without existing
            // session cookies.
            sessionCookies = cookieContainer ?? new CookieContainer();
        }

        protected override async Task<string> DoRun()
        {
            var devices = (await this.GetTrustedDevicesAsync()).ToList();
            if (devices.Any())
            {
                this.Log.LogMessage("Trusted devices:");
                // Pairs each device with a 1-based index, so the second device is listed as "2)".
                foreach (var device in devices.Select((o, i) => Tuple.Create(i + 1, o)))
                    this.Log.LogMessage($"\t{{0}}) {{1}} SMS to {{2}}", device.Item1, device.Item2["deviceName"], device.Item2["phoneNumber"]);
            }
            else
                this.Log.LogMessage("There is no an any trusted device");

            while (true)
            {
                var select_code = await GetVerificationCodeHelper.GetNewVerificationCodeAsync(appleId);
                // The length check comes first, so "123456" is always treated as a code, never as
                // a device number.
                if (select_code.Length == 6)
                {
                    if (!await this.ValidateVerificationCodeAsync(null, select_code))
                        throw new NotImplementedException("Not valid code");
                    return select_code;
                }

                // Out-of-range or non-numeric input just loops back to prompt again. For example,
                // with two devices "3" is ignored and "2" selects devices[1].
                if (int.TryParse(select_code, out var device_index) && device_index > 0 && device_index <= devices.Count)
                {
                    var device = devices[device_index - 1];
                    if (!await this.SendVerificationCodeAsync(device))
                        throw new NotImplementedException("Failed to send verification code");
                }
            }
        }

        private async Task<bool> SendVerificationCodeAsync(JObject device)
        {
            var result = await JsonWebUtils.PostRequest(CloudEndpoints.ICloudSetupUrl + "sendVerificationCode", sessionCookies, device,
                this.CancellationToken);
            // A response without a "success" field counts as failure.
            return result["success"] != null && (bool)result["success"];
        }

        private async Task<bool> ValidateVerificationCodeAsync(JObject device, string code)
        {
            JToken result;

            JObject clone;
            // Cloning keeps the caller's device object unchanged when the code fields are added.
            if (device != null)
                clone = (JObject)device.DeepClone();
            else
                clone = new JObject();
            clone.Add("verificationCode", code);
            clone.Add("trustBrowser", true);

            try
            {
                result = await JsonWebUtils.PostRequest(
                    CloudEndpoints.ICloudSetupUrl + "validateVerificationCode", this.sessionCookies, clone,
                    this.CancellationToken);
            }
            catch (WebException e)
            {
                Console.WriteLine(e);
                return false;
            }

            return result["success"] != null && (bool)result["success"];
        }

        private async Task<IEnumerable<JObject>> GetTrustedDevicesAsync()
        {
            var response = await JsonWebUtils.GetRequest(CloudEndpoints.ICloudSetupUrl + "listDevices", this.sessionCookies, this.CancellationToken);
            // A null response, or a missing or non-array "devices" field, yields an empty sequence
            // rather than null.
            return (response != null && response["devices"] != null ? response["devices"] as JArray : null)?.Cast<JObject>() ?? Enumerable.Empty<JObject>();
        }
    }
}
