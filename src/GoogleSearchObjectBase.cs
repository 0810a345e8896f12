/*
 * Shared fields of a single search hit, as named in the response JSON. Both the image and the web
 * result types inherit them, and all values stay strings.
 */
namespace SearchLib
{
    public class GoogleSearchObjectBase
    {
        public string unescapedUrl
        {
            get;
            set;
        }
        public string url
        {
            get;
            set;
        }
        public string visibleUrl
        {
            get;
            set;
        }
        public string title
        {
            get;
            set;
        }
        public string content
        {
            get;
            set;
        }
    }
}
