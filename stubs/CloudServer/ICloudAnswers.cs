// Stand-in for Apple's iCloud sign-in, two-factor and backup services (part of CloudServer):
// answers computed from <data>/icloud/<Apple ID>/ (account.json, backups/<udid>/device.json and
// one folder per snapshot).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    internal sealed class ICloudAnswers
    {
        private const string SessionCookie = "X-APPLE-WEBAUTH-TOKEN";

        private readonly string folder;
        private readonly Grants sessions = new Grants();
        /// <summary>
        /// Sessions that need no (more) two-factor code.
        /// </summary>
        private readonly ConcurrentDictionary<string, bool> trusted = new ConcurrentDictionary<string, bool>();

        public ICloudAnswers(string folder)
        {
            this.folder = folder;
        }

        public void Answer(Request request)
        {
            if (request.Path == "setup/ws/1/login" && request.Method == "POST")
            {
                Login(request);
                return;
            }

            var session = request.Cookie(SessionCookie);
            var appleId = sessions.Owner(session);
            if (appleId == null)
            {
                request.Json(401, new JObject { { "success", false }, { "error", "Missing or invalid " + SessionCookie + " cookie." } });
                return;
            }
            var account = Account(appleId);
            var devices = (account["devices"] as JArray) ?? new JArray();

            switch (request.Path)
            {
                case "setup/ws/1/listDevices":
                    request.Json(200, new JObject { { "devices", new JArray(devices.Select((d, i) => Device((JObject)d, i))) } });
                    return;

                case "setup/ws/1/sendVerificationCode":
                    var device = request.JsonBody;
                    var known = devices.Select((d, i) => Device((JObject)d, i)).Any(d => (string)d["deviceId"] == (string)device["deviceId"]);
                    request.Json(known ? 200 : 400, new JObject { { "success", known } });
                    return;

                case "setup/ws/1/validateVerificationCode":
                    var valid = (string)request.JsonBody["verificationCode"] == (string)account["verificationCode"];
                    if (valid)
                        trusted[session] = true;
                    request.Json(valid ? 200 : 400, valid
                        ? new JObject { { "success", true } }
                        : new JObject { { "success", false }, { "errorMessage", "Incorrect verification code." } });
                    return;
            }

            if (request.Path == "mbs/" + (string)account["dsid"])
            {
                if (!trusted.ContainsKey(session))
                    request.Json(409, new JObject { { "error", "Two-factor authentication required." } });
                else
                    request.Json(200, new JObject { { "devices", Backups(appleId) } });
                return;
            }
            request.Json(404, new JObject { { "error", "Not found" } });
        }

        private JObject Account(string appleId)
        {
            return DataFile.Read(Path.Combine(folder, appleId, "account.json"));
        }

        private static JObject Device(JObject device, int index)
        {
            var result = (JObject)device.DeepClone();
            result["deviceId"] = (string)device["deviceId"] ?? (index + 1).ToString();
            result["deviceType"] = (string)device["deviceType"] ?? "SMS";
            return result;
        }

        private void Login(Request request)
        {
            var body = request.JsonBody;
            var appleId = (string)body["apple_id"];
            var account = appleId != null && appleId.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 ? Account(appleId) : new JObject();
            if (account["password"] == null || (string)account["password"] != (string)body["password"])
            {
                request.Json(401, new JObject { { "success", false }, { "error", "Invalid email/password combination." } });
                return;
            }

            var session = sessions.Grant("s-", appleId);
            var needsCode = account["verificationCode"] != null;
            if (!needsCode)
                trusted[session] = true;
            request.SetCookie(SessionCookie, session);
            request.SetCookie("X-APPLE-WEBAUTH-USER", "d=" + (string)account["dsid"]);
            request.Json(200, new JObject
            {
                { "dsInfo", new JObject { { "dsid", account["dsid"] }, { "appleId", appleId }, { "fullName", account["fullName"] } } },
                { "hsaChallengeRequired", needsCode },
                { "hsaTrustedBrowser", !needsCode },
                { "webservices", new JObject { { "mobilebackup", new JObject { { "url", request.BaseUrl }, { "status", "active" } } } } }
            });
        }

        /// <summary>
        /// Every device folder under backups/ with its snapshots: each numbered subfolder is one
        /// snapshot, its size the bytes of its files, its time the newest file's.
        /// </summary>
        private JArray Backups(string appleId)
        {
            var backups = Path.Combine(folder, appleId, "backups");
            if (!Directory.Exists(backups))
                return new JArray();
            return new JArray(Directory.GetDirectories(backups).OrderBy(d => d, StringComparer.Ordinal).Select(deviceFolder =>
            {
                var device = DataFile.Read(Path.Combine(deviceFolder, "device.json"));
                device["udid"] = Path.GetFileName(deviceFolder);
                device["snapshots"] = new JArray(Directory.GetDirectories(deviceFolder)
                    .Where(d => Path.GetFileName(d).All(char.IsDigit))
                    .OrderBy(d => int.Parse(Path.GetFileName(d)))
                    .Select(snapshotFolder =>
                    {
                        var files = Directory.GetFiles(snapshotFolder, "*", SearchOption.AllDirectories).Select(f => new FileInfo(f)).ToList();
                        return new JObject
                        {
                            { "snapshotId", int.Parse(Path.GetFileName(snapshotFolder)) },
                            { "deviceName", device["deviceName"] },
                            { "productVersion", device["productVersion"] },
                            { "quotaUsed", files.Sum(f => f.Length) },
                            { "lastModified", files.Any() ? files.Max(f => f.LastWriteTimeUtc) : Directory.GetLastWriteTimeUtc(snapshotFolder) },
                            { "committed", true }
                        };
                    }));
                return device;
            }));
        }
    }
}
