/*
 * Exposes the paging cursor that both reply data types carry.
 */
namespace SearchLib
{
    public interface IGoogleResponseData
    {
        GoogleSearchResultCursor cursor
        {
            get;
            set;

        }
 

    }
}
