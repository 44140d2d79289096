// Stand-in for the Google.Apis.Gmail.v1 client package (not served by NuGet): the service, the
// users.messages list/get requests and the data types that BradaLin.Google calls, on the real
// Google.Apis core.
using System.Collections.Generic;
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;
using Newtonsoft.Json;

namespace Google.Apis.Gmail.v1
{
    public class GmailService : BaseClientService
    {
        public GmailService(Initializer initializer) : base(initializer)
        {
            Users = new UsersResource(this);
            BaseUri = GetEffectiveUri(BaseUriOverride, "https://gmail.googleapis.com/");
            BatchUri = GetEffectiveUri(null, "https://gmail.googleapis.com/batch");
        }

        public override IList<string> Features => new string[0];
        public override string Name => "gmail";
        public override string BaseUri { get; }
        public override string BasePath => "";
        public override string BatchUri { get; }
        public override string BatchPath => "batch";

        public virtual UsersResource Users { get; }

        public class Scope
        {
            public static string GmailReadonly = "https://www.googleapis.com/auth/gmail.readonly";
        }
    }

    public class UsersResource
    {
        public UsersResource(IClientService service)
        {
            Messages = new MessagesResource(service);
        }

        public virtual MessagesResource Messages { get; }

        public class MessagesResource
        {
            private readonly IClientService service;

            public MessagesResource(IClientService service)
            {
                this.service = service;
            }

            public virtual ListRequest List(string userId) => new ListRequest(service, userId);

            public virtual GetRequest Get(string userId, string id) => new GetRequest(service, userId, id);

            public class ListRequest : ClientServiceRequest<Data.ListMessagesResponse>
            {
                public ListRequest(IClientService service, string userId) : base(service)
                {
                    UserId = userId;
                    InitParameters();
                }

                [RequestParameter("userId", RequestParameterType.Path)]
                public virtual string UserId { get; private set; }

                [RequestParameter("includeSpamTrash", RequestParameterType.Query)]
                public virtual bool? IncludeSpamTrash { get; set; }

                [RequestParameter("pageToken", RequestParameterType.Query)]
                public virtual string PageToken { get; set; }

                public override string MethodName => "list";
                public override string HttpMethod => "GET";
                public override string RestPath => "gmail/v1/users/{userId}/messages";

                protected override void InitParameters()
                {
                    base.InitParameters();
                    RequestParameters.Add("userId", new Parameter { Name = "userId", IsRequired = true, ParameterType = "path" });
                    RequestParameters.Add("includeSpamTrash", new Parameter { Name = "includeSpamTrash", IsRequired = false, ParameterType = "query" });
                    RequestParameters.Add("pageToken", new Parameter { Name = "pageToken", IsRequired = false, ParameterType = "query" });
                }
            }

            public class GetRequest : ClientServiceRequest<Data.Message>
            {
                public GetRequest(IClientService service, string userId, string id) : base(service)
                {
                    UserId = userId;
                    Id = id;
                    InitParameters();
                }

                [RequestParameter("userId", RequestParameterType.Path)]
                public virtual string UserId { get; private set; }

                [RequestParameter("id", RequestParameterType.Path)]
                public virtual string Id { get; private set; }

                [RequestParameter("format", RequestParameterType.Query)]
                public virtual FormatEnum? Format { get; set; }

                public enum FormatEnum
                {
                    [StringValue("minimal")] Minimal = 0,
                    [StringValue("full")] Full = 1,
                    [StringValue("raw")] Raw = 2,
                    [StringValue("metadata")] Metadata = 3,
                }

                public override string MethodName => "get";
                public override string HttpMethod => "GET";
                public override string RestPath => "gmail/v1/users/{userId}/messages/{id}";

                protected override void InitParameters()
                {
                    base.InitParameters();
                    RequestParameters.Add("userId", new Parameter { Name = "userId", IsRequired = true, ParameterType = "path" });
                    RequestParameters.Add("id", new Parameter { Name = "id", IsRequired = true, ParameterType = "path" });
                    RequestParameters.Add("format", new Parameter { Name = "format", IsRequired = false, ParameterType = "query", DefaultValue = "full" });
                }
            }
        }
    }
}

namespace Google.Apis.Gmail.v1.Data
{
    public class ListMessagesResponse : IDirectResponseSchema
    {
        [JsonProperty("messages")]
        public virtual IList<Message> Messages { get; set; }

        [JsonProperty("nextPageToken")]
        public virtual string NextPageToken { get; set; }

        [JsonProperty("resultSizeEstimate")]
        public virtual long? ResultSizeEstimate { get; set; }

        public virtual string ETag { get; set; }
    }

    public class Message : IDirectResponseSchema
    {
        [JsonProperty("id")]
        public virtual string Id { get; set; }

        [JsonProperty("threadId")]
        public virtual string ThreadId { get; set; }

        [JsonProperty("labelIds")]
        public virtual IList<string> LabelIds { get; set; }

        [JsonProperty("snippet")]
        public virtual string Snippet { get; set; }

        [JsonProperty("sizeEstimate")]
        public virtual int? SizeEstimate { get; set; }

        /// <summary>
        /// Milliseconds since the Unix epoch (a string in the JSON).
        /// </summary>
        [JsonProperty("internalDate")]
        public virtual long? InternalDate { get; set; }

        [JsonProperty("payload")]
        public virtual MessagePart Payload { get; set; }

        public virtual string ETag { get; set; }
    }

    public class MessagePart : IDirectResponseSchema
    {
        [JsonProperty("partId")]
        public virtual string PartId { get; set; }

        [JsonProperty("mimeType")]
        public virtual string MimeType { get; set; }

        [JsonProperty("filename")]
        public virtual string Filename { get; set; }

        [JsonProperty("headers")]
        public virtual IList<MessagePartHeader> Headers { get; set; }

        [JsonProperty("body")]
        public virtual MessagePartBody Body { get; set; }

        [JsonProperty("parts")]
        public virtual IList<MessagePart> Parts { get; set; }

        public virtual string ETag { get; set; }
    }

    public class MessagePartHeader : IDirectResponseSchema
    {
        [JsonProperty("name")]
        public virtual string Name { get; set; }

        [JsonProperty("value")]
        public virtual string Value { get; set; }

        public virtual string ETag { get; set; }
    }

    public class MessagePartBody : IDirectResponseSchema
    {
        [JsonProperty("attachmentId")]
        public virtual string AttachmentId { get; set; }

        /// <summary>
        /// The body bytes in URL-safe base64.
        /// </summary>
        [JsonProperty("data")]
        public virtual string Data { get; set; }

        [JsonProperty("size")]
        public virtual int? Size { get; set; }

        public virtual string ETag { get; set; }
    }
}
