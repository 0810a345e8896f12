/*
 * A web search hit: the shared result fields plus two web-only strings read from the reply JSON.
 */
namespace SearchLib
{
    public class GoogleWebSearchResultObject : GoogleSearchObjectBase
    {
        public string cacheUrl
        {
            get;
            set;
        }

        public string titleNoFormatting
        {
            get;
            set;
        }
  
    }
}
