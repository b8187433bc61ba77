using System.Collections.Generic;
using Xamarin.Forms;

namespace WatchSector
{
    /// <summary>
    /// The news search reply: value[i].name, .url and .image.thumbnail.contentUrl.
    /// </summary>
    public class ResponseModel
    {
        public List<Value> value { get; set; }
    }

    /// <summary>
    /// One article, both as the search returns it and as the news list shows it (testIM).
    /// </summary>
    public class Value
    {
        public string name { get; set; }
        public string url { get; set; }
        public NewsImage image { get; set; }
        public ImageSource testIM { get; set; }
    }

    public class NewsImage
    {
        public NewsThumbnail thumbnail { get; set; }
    }

    public class NewsThumbnail
    {
        public string contentUrl { get; set; }
    }
}
