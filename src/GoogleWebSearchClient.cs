/*
 * Runs web searches against the AJAX web search endpoint and deserializes each reply with Jayrock
 * into WebSearchGoogleResponse. SearchText fetches offset 0, then pulls later pages named by the
 * cursor through GetTextSearch, pausing five seconds before each one. Search(string, int) maps
 * those raw hits to WebSearchMessage. Search(string) reads only the estimated total. GetUrl builds
 * every request from the shared key and userIp, and url is always sent as the Referer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using SearchLib.GoogleWeb;

namespace SearchLib
{
    public class  GoogleWebSearchClient:IGoogleSearch
    {
        /// <summary>
        /// GetUrl fills the placeholders: {0} is the escaped keyword, {1} the key and {2} the user
        /// IP.
        /// </summary>
        public static string WebSearchURL = "https://ajax.googleapis.com/ajax/services/search/web?v=1.0&q={0}&key={1}&userip={2}";

        private string key;
        private string url;
        private string userIp;

        public GoogleWebSearchClient()
        {
            key = "YOUR-API-KEY";
            url = "http://www.myapp.example";
            userIp = "INSERT-USER-IP";      
        }

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public string URL
        {
            get { return url; }
            set { url = value; }
        }

        public string UserIp
        {
            get { return userIp; }
            set { userIp = value; }  
        }

        /// <summary>
        /// Wraps SearchText, copying each hit's title, content and url into a WebSearchMessage; any
        /// exception from SearchText is rethrown.
        /// </summary>
        public List<WebSearchMessage> Search(string keyWord, int resultCount)
        {
            List<WebSearchMessage> estimatedResult = new List<WebSearchMessage>();
             
            try
            {
                foreach (GoogleWebSearchResultObject result in SearchText(keyWord, resultCount))
                {
                    estimatedResult.Add(new WebSearchMessage(result.title, result.content, result.url));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return estimatedResult;
        }

        public ArrayList SearchText(string keyWord, int resultCount)
        {
  
            ArrayList estimatedResult = new ArrayList();

            try
            {
                // The first request always starts at offset 0.
                string Url = GetUrl(keyWord, resultCount, "0");

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
                httpWebRequest.Referer = this.url;

                WebResponse webResponse = httpWebRequest.GetResponse();
                StreamReader streamReader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8);
                string jsonValue = streamReader.ReadToEnd();


                WebSearchGoogleResponse message =
                    Jayrock.Json.Conversion.JsonConvert.Import<WebSearchGoogleResponse>(jsonValue);

                GoogleWebSearchResultObject[] objectResult = message.responseData.results;
                estimatedResult.AddRange(objectResult);

                GoogleSearchResultCursor cursorResult = message.responseData.cursor;

                // Later pages are requested only when the cursor lists at least two. Entry 0 is
                // taken to be the page just read.
                if (!(cursorResult.pages.Length == 0 || cursorResult.pages.Length == 1))
                {
                    int pageNumber = cursorResult.pages.Length;
                    for (int i = 1; i < pageNumber; i++)
                    {
                        // Waits five seconds before each extra page request.
                        System.Threading.Thread.Sleep(5000);
                        // The cursor's start string is passed straight through as the next offset,
                        // without parsing.
                        GoogleWebSearchResultObject[] msg = GetTextSearch(keyWord, cursorResult.pages[i].start);
                        estimatedResult.AddRange(msg);
                        // Counts are checked only after an extra page arrives, so a single-page
                        // reply is returned untrimmed.
                        if (estimatedResult.Count == resultCount)
                        {
                            break;
                        }
                        if (estimatedResult.Count > (resultCount))
                        {
                            // Trims the surplus from the end. With resultCount 10 and 16
                            // collected, RemoveRange(10, 6) leaves 10 items.
                            estimatedResult.RemoveRange(resultCount, (estimatedResult.Count - resultCount));
                        }
                        
                    }
                    
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }

            return estimatedResult;
        }

        /// <summary>
        /// Returns the cursor's estimated total hit count for keyWord after a single request.
        /// </summary>
        public int Search(string keyWord)
        { 
            int numberResult = 0;

            try
            {
                // Requests the page at start offset 4 and uses only its cursor, not its hits.
                string Url = GetUrl(keyWord,4,"4");

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
                httpWebRequest.Referer = this.url;

                WebResponse webResponse = httpWebRequest.GetResponse();
                StreamReader streamReader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8);
                string jsonValue = streamReader.ReadToEnd();


                WebSearchGoogleResponse message = 
                    Jayrock.Json.Conversion.JsonConvert.Import<WebSearchGoogleResponse>(jsonValue);

                // Convert.ToInt32 turns a null count into 0, while non-numeric text throws a
                // FormatException that is then rethrown.
                numberResult = Convert.ToInt32(message.responseData.cursor.estimatedResultCount);

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return numberResult;
        }


        /// <summary>
        /// Builds the request URL. Only keyWord and start change the output; rsz is always 8. For
        /// keyword "a b" and start "0", the query ends with q=a%20b, then key and userip, then
        /// &amp;rsz=8&amp;start=0.
        /// </summary>
        private string GetUrl(string keyWord, int resultCount,string start)
        {
            string Url = "";

            Url = string.Format(WebSearchURL, Uri.EscapeDataString(keyWord), this.key, this.userIp);

            Url += "&rsz=8";
            Url = Url + "&start=" + start;
            return Url;
        }

        /// <summary>
        /// Makes one request at the given offset string and returns that page's hits as
        /// deserialized; exceptions go to SearchText's catch.
        /// </summary>
        private GoogleWebSearchResultObject[] GetTextSearch(string keyWord, string nextPage)
        { 
            string Url = GetUrl(keyWord,8,nextPage);

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
            httpWebRequest.Referer = this.url;

            WebResponse webResponse = httpWebRequest.GetResponse();
            StreamReader streamReader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8);
            string jsonValue = streamReader.ReadToEnd();


            WebSearchGoogleResponse message =
                Jayrock.Json.Conversion.JsonConvert.Import<WebSearchGoogleResponse>(jsonValue);

            return message.responseData.results;      
        }
    }
}
