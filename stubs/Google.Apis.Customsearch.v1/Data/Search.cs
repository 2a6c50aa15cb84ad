// Stand-in for the Custom Search JSON API client (Google.Apis.Customsearch.v1): the answer to a search.
using Newtonsoft.Json;

using System.Collections.Generic;

namespace Google.Apis.Customsearch.v1.Data
{
    /// <summary>
    /// One page of results; Items is null when the page has none.
    /// </summary>
    public class Search
    {
        [JsonProperty("items")]
        public IList<Result> Items { get; set; }
    }
}
