/*
 * Top-level shape of a web search JSON reply, filled by Jayrock in GoogleWebSearchClient. It has
 * no constructor, so responseData stays null unless the JSON supplies it, unlike the image
 * response type.
 */
namespace SearchLib.GoogleWeb
{
    public class WebSearchGoogleResponse:IGoogleResponse
    {
        private string _responseDetails;
        private string _responseStatus;
        private WebSearchGoogleResponseData _responseData;

        public WebSearchGoogleResponseData responseData
        {
            get 
            { 
                return this._responseData; 
            }
            set 
            { 
                this._responseData = value; 
            }
        }

        public string responseDetails
        {
            get { return this._responseDetails; }
            set { this._responseDetails = value; }
        }

        public string responseStatus
        {
            get { return this._responseStatus; }
            set { this._responseStatus = value; }
        }
    }
}
