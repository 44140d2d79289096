// Stand-in for Google's OAuth, Drive v3, Gmail v1 and Plus v1 servers (part of CloudServer):
// answers computed from <data>/google/<account>/ (account.json, drive/, drive.json, gmail/*.eml,
// plus/me.json, plus/people/*.json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    internal sealed class GoogleAnswers
    {
        private readonly string folder;
        private readonly Grants accessTokens = new Grants();
        private readonly Grants codes = new Grants();

        public GoogleAnswers(string folder)
        {
            this.folder = folder;
        }

        public void Answer(Request request)
        {
            var path = request.Path;
            if (path == "o/oauth2/auth")
            {
                Consent(request);
                return;
            }
            if (path == "o/oauth2/token")
            {
                Token(request);
                return;
            }
            if (path == "o/oauth2/revoke")
            {
                // Revoke answers 200 without withdrawing any grant, so a revoked access token
                // keeps working in this stub; Google's endpoint invalidates it.
                request.Json(200, new JObject());
                return;
            }

            var authorization = request.Header("Authorization");
            var account = authorization != null && authorization.StartsWith("Bearer ")
                ? accessTokens.Owner(authorization.Substring(7).Trim())
                : null;
            if (account == null)
                request.Json(401, Error(401, "Invalid Credentials"));
            else if (path.StartsWith("drive/v3/"))
                Drive(request, account, path.Substring("drive/v3/".Length));
            else if (path.StartsWith("gmail/v1/users/me/"))
                Gmail(request, account, path.Substring("gmail/v1/users/me/".Length));
            else if (path.StartsWith("plus/v1/"))
                Plus(request, account, path.Substring("plus/v1/".Length));
            else
                request.Json(404, Error(404, "Not Found"));
        }

        private static JObject Error(int code, string message)
        {
            return new JObject { { "error", new JObject { { "code", code }, { "message", message },
                { "errors", new JArray(new JObject { { "message", message }, { "domain", "global" }, { "reason", code == 401 ? "authError" : "notFound" } }) } } } };
        }

        private IEnumerable<string> Accounts()
        {
            return Directory.Exists(folder) ? Directory.GetDirectories(folder).OrderBy(d => d, StringComparer.Ordinal) : Enumerable.Empty<string>();
        }

        private static JObject AccountData(string account)
        {
            return DataFile.Read(Path.Combine(account, "account.json"));
        }

        /// <summary>
        /// The consent screen, agreed at once: as the account named by login_hint, else the first one.
        /// </summary>
        private void Consent(Request request)
        {
            var redirect = request.Query("redirect_uri");
            var hint = request.Query("login_hint");
            var account = Accounts().FirstOrDefault(a => hint == null || Path.GetFileName(a) == hint || (string)AccountData(a)["emailAddress"] == hint);
            if (redirect == null || account == null || request.Query("response_type") != "code")
            {
                request.Json(400, new JObject { { "error", "invalid_request" } });
                return;
            }
            var code = codes.Grant("4/", account);
            var state = request.Query("state");
            request.Redirect(redirect + (redirect.Contains("?") ? "&" : "?") + "code=" + Uri.EscapeDataString(code) +
                (state != null ? "&state=" + Uri.EscapeDataString(state) : ""));
        }

        private void Token(Request request)
        {
            var form = HttpUtility.ParseQueryString(request.Body);
            string account = null;
            switch (form["grant_type"])
            {
                case "refresh_token":
                    account = Accounts().FirstOrDefault(a => form["refresh_token"] != null && (string)AccountData(a)["refreshToken"] == form["refresh_token"]);
                    break;
                case "authorization_code":
                    account = codes.Owner(form["code"]);
                    if (account != null)
                        codes.Revoke(form["code"]);
                    break;
            }
            // Only a non-empty client_id is checked. client_secret and redirect_uri are ignored,
            // unlike Google's token endpoint, which rejects a wrong secret or a redirect_uri that
            // differs from the one given at consent.
            if (account == null || string.IsNullOrEmpty(form["client_id"]))
            {
                request.Json(400, new JObject { { "error", "invalid_grant" }, { "error_description", "Token has been expired or revoked." } });
                return;
            }

            var answer = new JObject
            {
                { "access_token", accessTokens.Grant("ya29.", account) },
                { "expires_in", 3599 },
                { "token_type", "Bearer" },
                { "scope", form["scope"] ?? "" }
            };
            if (form["grant_type"] == "authorization_code")
                answer["refresh_token"] = (string)AccountData(account)["refreshToken"];
            request.Json(200, answer);
        }

        /// <summary>
        /// One page of items: pageToken is the index of the first item.
        /// </summary>
        private static JObject Page(Request request, string sizeParameter, int defaultSize, IList<JObject> items, string itemsName)
        {
            int start, size;
            if (!int.TryParse(request.Query("pageToken"), out start)) start = 0;
            if (!int.TryParse(request.Query(sizeParameter), out size) || size <= 0) size = defaultSize;
            var page = new JObject { { itemsName, new JArray(items.Skip(start).Take(size)) } };
            if (start + size < items.Count)
                page["nextPageToken"] = (start + size).ToString();
            return page;
        }

        // ---- Drive v3 ----

        private JObject DriveUser(string account, JToken user)
        {
            var result = (JObject)user.DeepClone();
            result["kind"] = "drive#user";
            result["me"] = (string)user["emailAddress"] == (string)AccountData(account)["emailAddress"];
            return result;
        }

        private JObject AccountUser(string account)
        {
            var data = AccountData(account);
            return DriveUser(account, new JObject { { "displayName", data["displayName"] }, { "emailAddress", data["emailAddress"] }, { "photoLink", data["photoLink"] } });
        }

        /// <summary>
        /// The account's files: every file in drive/, with the extras drive.json gives by file name.
        /// </summary>
        private List<Tuple<JObject, string, JArray>> DriveFiles(string account)
        {
            var drive = Path.Combine(account, "drive");
            var extras = DataFile.Read(Path.Combine(account, "drive.json"));
            if (!Directory.Exists(drive))
                return new List<Tuple<JObject, string, JArray>>();
            return Directory.GetFiles(drive).OrderBy(f => f, StringComparer.Ordinal).Select(path =>
            {
                var name = Path.GetFileName(path);
                var extra = extras[name] as JObject ?? new JObject();
                var content = File.ReadAllBytes(path);
                var modified = File.GetLastWriteTimeUtc(path).ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
                var file = new JObject
                {
                    { "kind", "drive#file" },
                    { "id", (string)extra["id"] ?? Hash(name).Substring(0, 20) },
                    { "name", name },
                    { "mimeType", (string)extra["mimeType"] ?? "application/octet-stream" },
                    { "size", content.Length.ToString() },
                    { "md5Checksum", Hash(content) },
                    { "createdTime", modified },
                    { "modifiedTime", modified },
                    { "trashed", false },
                    { "owners", new JArray(((extra["owners"] as JArray) ?? new JArray(AccountUser(account))).Select(u => DriveUser(account, u))) },
                    { "lastModifyingUser", extra["lastModifyingUser"] != null ? DriveUser(account, extra["lastModifyingUser"]) : AccountUser(account) }
                };
                if (extra["sharingUser"] != null)
                    file["sharingUser"] = DriveUser(account, extra["sharingUser"]);
                var comments = new JArray(((extra["comments"] as JArray) ?? new JArray()).Select((c, i) => DriveComment(account, (JObject)c, "c" + i)));
                return Tuple.Create(file, path, comments);
            }).ToList();
        }

        private JObject DriveComment(string account, JObject data, string id)
        {
            var comment = (JObject)data.DeepClone();
            comment["kind"] = "drive#comment";
            comment["id"] = id;
            comment["deleted"] = false;
            if (data["author"] != null)
                comment["author"] = DriveUser(account, data["author"]);
            if (data["replies"] is JArray replies)
                comment["replies"] = new JArray(replies.Select((r, i) =>
                {
                    var reply = (JObject)r.DeepClone();
                    reply["kind"] = "drive#reply";
                    reply["id"] = id + "r" + i;
                    if (r["author"] != null)
                        reply["author"] = DriveUser(account, r["author"]);
                    return reply;
                }));
            return comment;
        }

        private void Drive(Request request, string account, string path)
        {
            if (path == "about")
            {
                request.Json(200, new JObject { { "kind", "drive#about" }, { "user", AccountUser(account) } });
                return;
            }
            var files = DriveFiles(account);
            if (path == "files")
            {
                // q and orderBy are ignored, so every file comes back in name order; Drive filters
                // by q and sorts by orderBy.
                var page = Page(request, "pageSize", 100, files.Select(f => f.Item1).ToList(), "files");
                page["kind"] = "drive#fileList";
                request.Json(200, page);
                return;
            }

            var parts = path.Split('/');
            var file = parts.Length >= 2 && parts[0] == "files" ? files.FirstOrDefault(f => (string)f.Item1["id"] == parts[1]) : null;
            if (file == null)
            {
                request.Json(404, Error(404, "File not found: " + path));
                return;
            }
            var isGoogleItem = ((string)file.Item1["mimeType"]).StartsWith("application/vnd.google-apps.");
            if (parts.Length == 2 && request.Query("alt") == "media" && !isGoogleItem)
                request.Bytes(200, (string)file.Item1["mimeType"], File.ReadAllBytes(file.Item2));
            else if (parts.Length == 2 && request.Query("alt") != "media")
                request.Json(200, file.Item1);
            else if (parts.Length == 3 && parts[2] == "export" && isGoogleItem && request.Query("mimeType") != null)
                request.Bytes(200, request.Query("mimeType"), File.ReadAllBytes(file.Item2));
            else if (parts.Length == 3 && parts[2] == "comments")
            {
                var page = Page(request, "pageSize", 20, file.Item3.Cast<JObject>().ToList(), "comments");
                page["kind"] = "drive#commentList";
                request.Json(200, page);
            }
            else
                request.Json(403, Error(403, "Only files with binary content can be downloaded; Docs Editors files are exported."));
        }

        private static string Hash(string text)
        {
            return Hash(Encoding.UTF8.GetBytes(text));
        }

        private static string Hash(byte[] data)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(data).Select(b => b.ToString("x2")));
        }

        // ---- Gmail v1 ----

        private void Gmail(Request request, string account, string path)
        {
            var mail = Path.Combine(account, "gmail");
            var messages = Directory.Exists(mail)
                ? Directory.GetFiles(mail, "*.eml").OrderBy(f => f, StringComparer.Ordinal).Select(MailMessage.Read).ToList()
                : new List<JObject>();
            if (path == "messages")
            {
                // Only includeSpamTrash is honoured; q and labelIds are ignored here, unlike
                // Gmail, which filters the list by them.
                if (request.Query("includeSpamTrash") != "true")
                    messages = messages.Where(m => !m["labelIds"].Values<string>().Any(l => l == "SPAM" || l == "TRASH")).ToList();
                var page = Page(request, "maxResults", 100, messages.Select(m => new JObject { { "id", m["id"] }, { "threadId", m["threadId"] } }).ToList(), "messages");
                page["resultSizeEstimate"] = messages.Count;
                request.Json(200, page);
                return;
            }
            // The format parameter is ignored and the full message always comes back, where Gmail
            // can also give the minimal, metadata or raw form.
            var message = path.StartsWith("messages/") ? messages.FirstOrDefault(m => (string)m["id"] == path.Substring("messages/".Length)) : null;
            if (message == null)
                request.Json(404, Error(404, "Requested entity was not found."));
            else
                request.Json(200, message);
        }

        // ---- Plus v1 ----

        private void Plus(Request request, string account, string path)
        {
            var me = DataFile.Read(Path.Combine(account, "plus", "me.json"));
            me["kind"] = "plus#person";
            var peopleFolder = Path.Combine(account, "plus", "people");
            var people = Directory.Exists(peopleFolder)
                ? Directory.GetFiles(peopleFolder, "*.json").OrderBy(f => f, StringComparer.Ordinal).Select(DataFile.Read).ToList()
                : new List<JObject>();
            foreach (var person in people)
                person["kind"] = "plus#person";

            if (path == "people/me/people/visible" || path == "people/me/people/connected")
            {
                var items = people.Select(p => new JObject { { "kind", "plus#person" }, { "id", p["id"] }, { "displayName", p["displayName"] }, { "url", p["url"] }, { "image", p["image"] } }).ToList();
                var page = Page(request, "maxResults", 100, items, "items");
                page["kind"] = "plus#peopleFeed";
                page["totalItems"] = items.Count;
                request.Json(200, page);
                return;
            }
            var id = path.StartsWith("people/") ? path.Substring("people/".Length) : null;
            var found = id == "me" || id == (string)me["id"] ? me : people.FirstOrDefault(p => (string)p["id"] == id);
            if (found == null)
                request.Json(404, Error(404, "Not Found"));
            else
                request.Json(200, found);
        }
    }

    /// <summary>
    /// Turns an RFC 822 message file into Gmail's message resource: id from the file name, labels
    /// from an "X-Gmail-Labels" header, the MIME tree as payload parts.
    /// </summary>
    internal static class MailMessage
    {
        public static JObject Read(string path)
        {
            var text = File.ReadAllText(path, Encoding.UTF8).Replace("\r\n", "\n");
            var id = Path.GetFileNameWithoutExtension(path);
            var payload = Part(text, "");
            var headers = payload["headers"].Cast<JObject>().ToList();
            Func<string, string> header = name => (string)headers.LastOrDefault(h => string.Equals((string)h["name"], name, StringComparison.OrdinalIgnoreCase))?["value"];

            DateTimeOffset date;
            var dateText = Regex.Replace(Regex.Replace(header("Date") ?? "", @"\s*\(.*\)\s*$", ""), @"([+-]\d\d)(\d\d)$", "$1:$2");
            if (!DateTimeOffset.TryParse(dateText, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
                date = new DateTimeOffset(File.GetLastWriteTimeUtc(path));

            return new JObject
            {
                { "id", id },
                { "threadId", header("X-GM-THRID") ?? id },
                { "labelIds", new JArray((header("X-Gmail-Labels") ?? "").Split(',').Select(l => l.Trim()).Where(l => l != "")) },
                { "snippet", "" },
                { "sizeEstimate", new FileInfo(path).Length },
                { "internalDate", date.ToUnixTimeMilliseconds().ToString() },
                { "payload", payload }
            };
        }

        private static JObject Part(string text, string partId)
        {
            var split = text.IndexOf("\n\n", StringComparison.Ordinal);
            var head = split < 0 ? text : text.Substring(0, split);
            var body = split < 0 ? "" : text.Substring(split + 2);

            var headers = new JArray();
            foreach (var line in head.Split('\n'))
            {
                if ((line.StartsWith(" ") || line.StartsWith("\t")) && headers.Count > 0)
                    headers.Last["value"] = (string)headers.Last["value"] + " " + line.Trim();
                else if (line.Contains(":"))
                    headers.Add(new JObject { { "name", line.Substring(0, line.IndexOf(':')) }, { "value", line.Substring(line.IndexOf(':') + 1).Trim() } });
            }
            Func<string, string> header = name => (string)headers.LastOrDefault(h => string.Equals((string)h["name"], name, StringComparison.OrdinalIgnoreCase))?["value"];
            var contentType = header("Content-Type") ?? "text/plain";
            var mimeType = contentType.Split(';')[0].Trim().ToLowerInvariant();

            var part = new JObject { { "partId", partId }, { "mimeType", mimeType }, { "filename", "" }, { "headers", headers } };
            var boundary = Regex.Match(contentType, "boundary=\"?([^\";]+)\"?", RegexOptions.IgnoreCase);
            if (mimeType.StartsWith("multipart/") && boundary.Success)
            {
                var parts = new List<string>();
                StringBuilder current = null;
                foreach (var line in body.Split('\n'))
                {
                    if (line == "--" + boundary.Groups[1].Value || line == "--" + boundary.Groups[1].Value + "--")
                    {
                        if (current != null)
                            parts.Add(current.ToString());
                        current = line.EndsWith("--") ? null : new StringBuilder();
                        continue;
                    }
                    if (current != null)
                        current.Append(line).Append('\n');
                }
                part["body"] = new JObject { { "size", 0 } };
                part["parts"] = new JArray(parts.Select((p, i) => Part(p.EndsWith("\n") ? p.Substring(0, p.Length - 1) : p, partId == "" ? i.ToString() : partId + "." + i)));
                return part;
            }

            byte[] data;
            var encoding = (header("Content-Transfer-Encoding") ?? "").Trim().ToLowerInvariant();
            if (encoding == "base64")
                data = Convert.FromBase64String(Regex.Replace(body, @"\s", ""));
            else if (encoding == "quoted-printable")
                data = QuotedPrintable(body);
            else
                data = Encoding.UTF8.GetBytes(body);
            part["body"] = new JObject { { "size", data.Length }, { "data", Convert.ToBase64String(data).Replace('+', '-').Replace('/', '_') } };
            return part;
        }

        private static byte[] QuotedPrintable(string text)
        {
            var bytes = new List<byte>();
            var raw = Encoding.UTF8.GetBytes(text.Replace("=\n", ""));
            for (var i = 0; i < raw.Length; i++)
            {
                if (raw[i] == '=' && i + 2 < raw.Length && Uri.IsHexDigit((char)raw[i + 1]) && Uri.IsHexDigit((char)raw[i + 2]))
                {
                    bytes.Add(Convert.ToByte(Encoding.ASCII.GetString(raw, i + 1, 2), 16));
                    i += 2;
                }
                else
                    bytes.Add(raw[i]);
            }
            return bytes.ToArray();
        }
    }
}
