// Stand-in for the Custom Search JSON API client (Google.Apis.Customsearch.v1), which no registry here
// serves: a small working client on Google.Apis with only what OnlineImageSearch uses.
using Google.Apis.Services;

using System.Collections.Generic;

namespace Google.Apis.Customsearch.v1
{
    /// <summary>
    /// The Custom Search service. Initializer.BaseUri points it at another endpoint.
    /// </summary>
    public class CustomsearchService : BaseClientService
    {
        public CustomsearchService(Initializer initializer)
            : base(initializer)
        {
            Cse = new CseResource(this);
        }

        public CseResource Cse { get; }

        public override string Name => "customsearch";

        public override string BaseUri => BaseUriOverride ?? "https://customsearch.googleapis.com/customsearch/";

        public override string BasePath => "customsearch/";

        public override IList<string> Features => new string[0];
    }
}
