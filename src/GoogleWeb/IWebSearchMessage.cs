/*
 * Declares the three texts one web search result carries: title, description and the page URL.
 */
namespace SearchLib.GoogleWeb
{
    public interface IWebSearchMessage
    {
        string TitleLine
        {
            get;
            set;
        }

        string DecsriptionLine
        {
            get;
            set;
        }

        string FirstPageOfUrl
        {
            get;
            set;
        }
    }
}
