/*
 * Top-level image search reply that the image client deserializes. The constructor pre-fills every
 * field, so a fresh instance has empty data and empty strings rather than nulls.
 */
namespace SearchLib
{
    public class IamgeGoogleResponse:IGoogleResponse
    {
        private ImageGoogleResponseData _responseData;
        private string _responseDetail;
        private string _responseStatus;

        /// <summary>
        /// The data object starts non-null, so the client can read responseData.results without a
        /// null check if the JSON omits it.
        /// </summary>
        public IamgeGoogleResponse()
        {
            this._responseData = new ImageGoogleResponseData();
            this._responseDetail = "";
            this._responseStatus = "";
        }
        
        public ImageGoogleResponseData responseData
        { 
          get{return _responseData;}
          set{_responseData=value;}
        }

        public string responseDetails
        { 
          get{return _responseDetail;}
          set{_responseDetail=value;}
        }

        public string responseStatus
        { 
          get{return _responseStatus;}
          set{_responseStatus=value;}
        }
    }
}
