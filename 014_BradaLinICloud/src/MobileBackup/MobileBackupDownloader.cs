namespace BradaLin.ICloud.MobileBackup
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;
    using BradaLin.Utils;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Signs in to iCloud and lists the devices that have backups, one entry per backup snapshot,
    /// each also written to the log.
    /// </summary>
    public sealed class MobileBackupDownloader : AbstractDownloader
    {
        public MobileBackupDownloader(CancellationToken cancellationToken) : base(cancellationToken)
        {
        }

        /// <summary>
        /// Returns null when signing in or listing fails (the status is then Error).
        /// </summary>
        public async Task<IList<DeviceSnapshot>> DownloadBackupInfo(BackupInfoDownloaderSettings settings)
        {
            Log.LogMessage("Started iCloud backup info downloading for {0}.", settings.AppleId);
            Status = Status.Authenticating;
            var cookies = new CookieContainer();

            JObject account;
            try
            {
                // A WebException means the sign-in requests failed. Any other exception except
                // cancellation is reported as a two-factor failure. OperationCanceledException
                // matches neither catch and leaves the method.
                account = await ICloudAuthenticator.Login(settings.AppleId, settings.Password, cookies, CancellationToken);
            }
            catch (WebException e)
            {
                Error("Failed to sign in to iCloud.", e);
                return null;
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                Error("Two-factor authentication failed.", e);
                return null;
            }
            Log.LogMessage("Authentication successful");

            Status = Status.DownloadingMetaInformation;
            try
            {
                var backupUrl = (string)account.SelectToken("webservices.mobilebackup.url");
                var dsid = (string)account.SelectToken("dsInfo.dsid");
                // TrimEnd avoids a double slash: a url ending in "/" with dsid "42" gives that url
                // plus "mbs/42".
                var response = await JsonWebUtils.GetRequest(backupUrl.TrimEnd('/') + "/mbs/" + dsid, cookies, CancellationToken);
                // A missing devices or snapshots array yields no entries rather than an error, so
                // a device without snapshots is absent from the list. A snapshot's own deviceName
                // wins over the device's, and absent numbers become 0.
                var snapshots = ((response["devices"] as JArray) ?? new JArray()).Cast<JObject>()
                    .SelectMany(device => ((device["snapshots"] as JArray) ?? new JArray()).Cast<JObject>().Select(snapshot => new DeviceSnapshot
                    {
                        Udid = (string)device["udid"],
                        DeviceName = (string)snapshot["deviceName"] ?? (string)device["deviceName"],
                        ProductType = (string)device["productType"],
                        ProductVersion = (string)snapshot["productVersion"],
                        SerialNumber = (string)device["serialNumber"],
                        SnapshotId = (int?)snapshot["snapshotId"] ?? 0,
                        LastModifiedUtc = ((DateTime?)snapshot["lastModified"] ?? default(DateTime)).ToUniversalTime(),
                        Size = (long?)snapshot["quotaUsed"] ?? 0
                    }))
                    .ToList();

                Log.LogMessage("Found {0} backup snapshots.", snapshots.Count);
                foreach (var snapshot in snapshots)
                {
                    Log.LogMessage("Device {0} ({1}, iOS {2}, serial {3}, UDID {4}): snapshot {5}, {6} bytes, {7:u}",
                        snapshot.DeviceName, snapshot.ProductType, snapshot.ProductVersion, snapshot.SerialNumber,
                        snapshot.Udid, snapshot.SnapshotId, snapshot.Size, snapshot.LastModifiedUtc);
                }
                // One success item for the whole listing, not one per snapshot.
                StatusAccumulator.SuccessItem();
                Done();
                return snapshots;
            }
            catch (WebException e)
            {
                // Only WebException becomes an Error status here; other exceptions reach the
                // caller.
                Error("Listing the backups failed.", e);
                return null;
            }
        }
    }
}
