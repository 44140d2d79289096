// Stand-in for the Google.Apis.Plus.v1 client package (Google+ is shut down and NuGet does not
// serve the package): the service, the people list/get requests and the data types that
// BradaLin.Google calls, on the real Google.Apis core.
using System.Collections.Generic;
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;
using Newtonsoft.Json;

namespace Google.Apis.Plus.v1
{
    public class PlusService : BaseClientService
    {
        public PlusService(Initializer initializer) : base(initializer)
        {
            People = new PeopleResource(this);
            BaseUri = GetEffectiveUri(BaseUriOverride, "https://www.googleapis.com/plus/v1/");
            BatchUri = GetEffectiveUri(null, "https://www.googleapis.com/batch/plus/v1");
        }

        public override IList<string> Features => new string[0];
        public override string Name => "plus";
        public override string BaseUri { get; }
        public override string BasePath => "plus/v1/";
        public override string BatchUri { get; }
        public override string BatchPath => "batch/plus/v1";

        public virtual PeopleResource People { get; }

        public class Scope
        {
            public static string PlusLogin = "https://www.googleapis.com/auth/plus.login";
            public static string PlusMe = "https://www.googleapis.com/auth/plus.me";
        }
    }

    public class PeopleResource
    {
        private readonly IClientService service;

        public PeopleResource(IClientService service)
        {
            this.service = service;
        }

        public virtual GetRequest Get(string userId) => new GetRequest(service, userId);

        public virtual ListRequest List(string userId, ListRequest.CollectionEnum collection) => new ListRequest(service, userId, collection);

        public class GetRequest : ClientServiceRequest<Data.Person>
        {
            public GetRequest(IClientService service, string userId) : base(service)
            {
                UserId = userId;
                InitParameters();
            }

            [RequestParameter("userId", RequestParameterType.Path)]
            public virtual string UserId { get; private set; }

            public override string MethodName => "get";
            public override string HttpMethod => "GET";
            public override string RestPath => "people/{userId}";

            protected override void InitParameters()
            {
                base.InitParameters();
                RequestParameters.Add("userId", new Parameter { Name = "userId", IsRequired = true, ParameterType = "path" });
            }
        }

        public class ListRequest : ClientServiceRequest<Data.PeopleFeed>
        {
            public ListRequest(IClientService service, string userId, CollectionEnum collection) : base(service)
            {
                UserId = userId;
                Collection = collection;
                InitParameters();
            }

            [RequestParameter("userId", RequestParameterType.Path)]
            public virtual string UserId { get; private set; }

            [RequestParameter("collection", RequestParameterType.Path)]
            public virtual CollectionEnum Collection { get; private set; }

            public enum CollectionEnum
            {
                [StringValue("connected")] Connected = 0,
                [StringValue("visible")] Visible = 1,
            }

            [RequestParameter("maxResults", RequestParameterType.Query)]
            public virtual long? MaxResults { get; set; }

            [RequestParameter("pageToken", RequestParameterType.Query)]
            public virtual string PageToken { get; set; }

            public override string MethodName => "list";
            public override string HttpMethod => "GET";
            public override string RestPath => "people/{userId}/people/{collection}";

            protected override void InitParameters()
            {
                base.InitParameters();
                RequestParameters.Add("userId", new Parameter { Name = "userId", IsRequired = true, ParameterType = "path" });
                RequestParameters.Add("collection", new Parameter { Name = "collection", IsRequired = true, ParameterType = "path" });
                // The real list request also takes an orderBy query parameter; this stub registers
                // none, so a caller cannot set it.
                RequestParameters.Add("maxResults", new Parameter { Name = "maxResults", IsRequired = false, ParameterType = "query", DefaultValue = "100" });
                RequestParameters.Add("pageToken", new Parameter { Name = "pageToken", IsRequired = false, ParameterType = "query" });
            }
        }
    }
}

namespace Google.Apis.Plus.v1.Data
{
    public class PeopleFeed : IDirectResponseSchema
    {
        [JsonProperty("items")]
        public virtual IList<Person> Items { get; set; }

        [JsonProperty("nextPageToken")]
        public virtual string NextPageToken { get; set; }

        [JsonProperty("totalItems")]
        public virtual int? TotalItems { get; set; }

        public virtual string ETag { get; set; }
    }

    /// <summary>
    /// Only the fields this program reads are declared; the real Person has many more, such as
    /// aboutMe and birthday, and Json.NET drops those here.
    /// </summary>
    public class Person : IDirectResponseSchema
    {
        [JsonProperty("id")]
        public virtual string Id { get; set; }

        [JsonProperty("displayName")]
        public virtual string DisplayName { get; set; }

        [JsonProperty("language")]
        public virtual string Language { get; set; }

        [JsonProperty("url")]
        public virtual string Url { get; set; }

        [JsonProperty("emails")]
        public virtual IList<EmailsData> Emails { get; set; }

        [JsonProperty("urls")]
        public virtual IList<UrlsData> Urls { get; set; }

        [JsonProperty("image")]
        public virtual ImageData Image { get; set; }

        [JsonProperty("name")]
        public virtual NameData Name { get; set; }

        [JsonProperty("ageRange")]
        public virtual AgeRangeData AgeRange { get; set; }

        public virtual string ETag { get; set; }

        public class EmailsData
        {
            [JsonProperty("type")]
            public virtual string Type { get; set; }

            [JsonProperty("value")]
            public virtual string Value { get; set; }
        }

        public class UrlsData
        {
            [JsonProperty("label")]
            public virtual string Label { get; set; }

            [JsonProperty("type")]
            public virtual string Type { get; set; }

            [JsonProperty("value")]
            public virtual string Value { get; set; }
        }

        public class ImageData
        {
            [JsonProperty("url")]
            public virtual string Url { get; set; }
        }

        public class NameData
        {
            [JsonProperty("familyName")]
            public virtual string FamilyName { get; set; }

            [JsonProperty("givenName")]
            public virtual string GivenName { get; set; }
        }

        public class AgeRangeData
        {
            [JsonProperty("max")]
            public virtual int? Max { get; set; }

            [JsonProperty("min")]
            public virtual int? Min { get; set; }
        }
    }
}
