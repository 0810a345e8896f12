/*
 * Paging information returned with each search response. Both clients read pages to find later
 * start offsets, and the web client also parses estimatedResultCount as an integer.
 */
namespace SearchLib
{
    public class GoogleSearchResultCursor
    {
        public GoogleSearchResultPage[] pages
        {
            get;
            set;
        }
        //- 搜索结果一共大约多少个。
        public string estimatedResultCount
        { 
            get;
            set;
        }
        //- 当前搜索结果的页码。
        public string currentPageIndex
        {
            get;
            set;
        }
        //- 当前搜索的补充Google搜索页面。
        public string moreResultsUrl
        {
            get;
            set;
        }
    }
}
