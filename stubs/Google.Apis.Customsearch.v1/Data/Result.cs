// Stand-in for the Custom Search JSON API client (Google.Apis.Customsearch.v1): one search result.
using Newtonsoft.Json;

namespace Google.Apis.Customsearch.v1.Data
{
    public class Result
    {
        [JsonProperty("link")]
        public string Link { get; set; }

        [JsonProperty("mime")]
        public string Mime { get; set; }

        [JsonProperty("displayLink")]
        public string DisplayLink { get; set; }

        [JsonProperty("image")]
        public ImageData Image { get; set; }

        /// <summary>
        /// What an image search tells of the picture.
        /// </summary>
        public class ImageData
        {
            [JsonProperty("width")]
            public int? Width { get; set; }

            [JsonProperty("height")]
            public int? Height { get; set; }

            [JsonProperty("contextLink")]
            public string ContextLink { get; set; }
        }
    }
}
