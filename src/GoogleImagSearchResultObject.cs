/*
 * Holds one image hit read from the image search JSON. It adds image-only fields, all kept as
 * strings, to the shared fields of its base class. GoogleImageSearchClient.Search copies just the
 * inherited title and url into each ImageMessage.
 */
namespace SearchLib
{
    public class GoogleImagSearchResultObject : GoogleSearchObjectBase
    {
        public string width
        {
            get;
            set;
        }
        public string height
        {
            get;
            set;
        }
        public string imageId
        {
            get;
            set;
        }
        public string tbWidth
        {
            get;
            set;
        }
        public string tbHeight
        {
            get;
            set;
        }

        public string originalContextUrl
        {
            get;
            set;
        }
        public string contentNoFormatting
        {
            get;
            set;
        }
        public string tbUrl
        {
            get;
            set;
        }
    }
}
