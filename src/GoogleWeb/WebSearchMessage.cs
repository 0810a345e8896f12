/*
 * Flattened web search hit handed back by GoogleWebSearchClient.Search. It holds a title, a
 * description and a link, each defaulting to an empty string.
 */
namespace SearchLib.GoogleWeb
{
   /// <summary>
    /// 网页搜索结果
   /// </summary>
    public class WebSearchMessage:IWebSearchMessage
    {
        private string titleLine;
        private string decsriptionLine;
        private string firstPageOfUrl;
        
        /// <summary>
        /// All three fields start as empty strings rather than null.
        /// </summary>
        public WebSearchMessage()
        {
            this.titleLine = "";
            this.decsriptionLine = "";
            this.firstPageOfUrl = "";
        }

        /// <summary>
        /// The arguments are positional: title, then description, then link.
        /// GoogleWebSearchClient.Search passes result.title, result.content and result.url in that
        /// order.
        /// </summary>
        public WebSearchMessage(string titleLine, string dec ,string firstPage)
        { 
          this.titleLine = titleLine;
          this. decsriptionLine = dec;
          this. firstPageOfUrl = firstPage;
        }

        public string TitleLine
        {
            get 
            { 
                return this.titleLine; 
            }
            set 
            { 
                this.titleLine = value; 
            }
        }
        public string DecsriptionLine
        {
            get 
            { 
                return this.decsriptionLine; 
            }
            set 
            { 
                this.decsriptionLine = value; 
            }
        }
        public string FirstPageOfUrl
        {
            get 
            { 
                return this.firstPageOfUrl; 
            }
            set 
            { 
                this.firstPageOfUrl = value; 
            }
        }
    }
}
