// Stand-in for the Custom Search JSON API client (Google.Apis.Customsearch.v1): the cse resource.
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;

namespace Google.Apis.Customsearch.v1
{
    /// <summary>
    /// The search itself: cse.list.
    /// </summary>
    public class CseResource
    {
        readonly IClientService service;

        public CseResource(IClientService service)
        {
            this.service = service;
        }

        public ListRequest List(string q)
        {
            return new ListRequest(service, q);
        }

        /// <summary>
        /// A GET of {BaseUri}v1 whose properties go out as the query parameters of the same name;
        /// a null property is left out.
        /// </summary>
        public class ListRequest : ClientServiceRequest<Data.Search>
        {
            public ListRequest(IClientService service, string q)
                : base(service)
            {
                Q = q;
                InitParameters();
            }

            /// <summary>
            /// These enums hold only the values named here, while the real client's enums hold
            /// more, such as further image sizes and safe-search levels.
            /// </summary>
            public enum SearchTypeEnum
            {
                [StringValue("image")]
                Image
            }

            public enum ImgSizeEnum
            {
                [StringValue("icon")]
                Icon,
                [StringValue("small")]
                Small,
                [StringValue("medium")]
                Medium,
                [StringValue("large")]
                Large,
                [StringValue("xlarge")]
                Xlarge
            }

            public enum ImgColorTypeEnum
            {
                [StringValue("color")]
                Color,
                [StringValue("gray")]
                Gray,
                [StringValue("mono")]
                Mono
            }

            public enum FilterEnum
            {
                [StringValue("1")]
                Value1
            }

            public enum SafeEnum
            {
                [StringValue("high")]
                High
            }

            [RequestParameter("q", RequestParameterType.Query)]
            public string Q { get; }

            [RequestParameter("cx", RequestParameterType.Query)]
            public string Cx { get; set; }

            [RequestParameter("searchType", RequestParameterType.Query)]
            public SearchTypeEnum? SearchType { get; set; }

            [RequestParameter("imgSize", RequestParameterType.Query)]
            public ImgSizeEnum? ImgSize { get; set; }

            [RequestParameter("imgColorType", RequestParameterType.Query)]
            public ImgColorTypeEnum? ImgColorType { get; set; }

            [RequestParameter("dateRestrict", RequestParameterType.Query)]
            public string DateRestrict { get; set; }

            [RequestParameter("rights", RequestParameterType.Query)]
            public string Rights { get; set; }

            [RequestParameter("start", RequestParameterType.Query)]
            public long? Start { get; set; }

            [RequestParameter("num", RequestParameterType.Query)]
            public int? Num { get; set; }

            [RequestParameter("filter", RequestParameterType.Query)]
            public FilterEnum? Filter { get; set; }

            [RequestParameter("safe", RequestParameterType.Query)]
            public SafeEnum? Safe { get; set; }

            public override string MethodName => "list";

            public override string HttpMethod => "GET";

            public override string RestPath => "v1";

            /// <summary>
            /// Google.Apis sends only the parameters registered here: each property's RequestParameter.
            /// </summary>
            protected override void InitParameters()
            {
                base.InitParameters();
                // This stub registers, by reflection, every public property that carries a
                // RequestParameter attribute, each as an optional query parameter. The real client
                // adds each parameter by name with its own metadata.
                foreach (var property in GetType().GetProperties())
                {
                    var name = property.GetCustomAttribute<RequestParameterAttribute>()?.Name;
                    if (name != null)
                    {
                        RequestParameters.Add(name, new Parameter { Name = name, IsRequired = false, ParameterType = "query" });
                    }
                }
            }
        }
    }
}
