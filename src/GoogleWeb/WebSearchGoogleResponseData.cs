/*
 * Payload of a web search reply: one page of hits plus the cursor the client uses to request later
 * pages. Both fields stay null unless the JSON supplies them.
 */
namespace SearchLib.GoogleWeb
{
    public class WebSearchGoogleResponseData : IGoogleResponseData
    {
        private GoogleSearchResultCursor _cursor;
        private GoogleWebSearchResultObject[] _result;
        
        public GoogleWebSearchResultObject[] results
        {
            get { return _result; }
            set { _result = value; }
        }

        public GoogleSearchResultCursor cursor
        {
            get { return _cursor; }
            set { _cursor = value; }
        }
    }
}
