/*
 * Runs image searches against the AJAX image search endpoint, one HTTP GET per result page, and
 * can also download a single image to disk. Search and SearchImages first fetch the page at start
 * 0 and deserialize it with Jayrock into IamgeGoogleResponse. They then walk the cursor's page
 * list, calling GetImage for each further page after a 10-second pause, until enough results are
 * gathered. GetUrl builds every request URL from the shared key, userIp and the filter options,
 * and every request carries the url field as its Referer. ImageMessage is the plain title/url pair
 * that Search returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Collections;

namespace SearchLib
{
    public class GoogleImageSearchClient : IGoogleSearch
    {
        /// <summary>
        /// The placeholders are filled by GetUrl: {0} is the escaped query, {1} the key and {2} the
        /// user IP. GetUrl then appends the filter, rsz and start parameters with '&amp;'.
        /// </summary>
        public static string ImageSearhURL = "https://ajax.googleapis.com/ajax/services/search/images?v=1.0&q={0}&key={1}&userip={2}";

        private string key;
        /// <summary>
        /// This is not the request address; it is sent as the Referer header of every search
        /// request.
        /// </summary>
        private string url;
        private string userIp;

        #region 属性
        public string Key
        {
            get { return this.key; }
            set { this.key = value; }
        }
        public string URL
        {
            get { return this.url; }
            set { this.url = value; }
        }
        public string UserIp
        {
            get { return this.userIp; }
            set { this.userIp = value; }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// The three settings start as fixed literal strings and go into every request unchanged
        /// until the properties are set.
        /// </summary>
        public GoogleImageSearchClient()
        {
            this.key = "YOUR-API-KEY";
            this.url = "http://www.myapp.example";
            this.userIp = "INSERT-USER-IP";    
        }
        #endregion
        #region 函数

        /// <summary>
        /// 按照配置搜索图片，返回图片Message列表
        /// </summary>
        /// <param name="keys">搜索关键词</param>
        /// <param name="options">搜索配置</param>
        /// <returns>返回一个图片Message列表</returns>
        public List<ImageMessage> Search(string keys,ISearchImageOptions options)
        {
            List<ImageMessage> lstImageMessage = new List<ImageMessage>();
            ArrayList arrayImages = new ArrayList();
            try
            {
                // The first request always uses start offset 0, whatever the options say.
                string url = GetUrl(keys, options ,0);
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Referer = this.url;

                WebResponse webResponse = httpWebRequest.GetResponse();
                StreamReader streamReader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8);
                string jsonValue = streamReader.ReadToEnd();

                IamgeGoogleResponse message =
                    Jayrock.Json.Conversion.JsonConvert.Import<IamgeGoogleResponse>(jsonValue);

                GoogleImagSearchResultObject[] objectResult = message.responseData.results;
                // The target count is used only to stop the page loop below; it does not limit the
                // first page.
                int resultNumber = options.ResultNumber;
                arrayImages.AddRange(objectResult);

                GoogleSearchResultCursor cursorResult = message.responseData.cursor;

                // Further pages are fetched only when the cursor lists two or more. The loop
                // begins at index 1, treating entry 0 as the page already read with start 0.
                if (!(cursorResult.pages.Length == 0 || cursorResult.pages.Length == 1))
                {
                    int pageNumber = cursorResult.pages.Length;
                    for (int i = 1; i < pageNumber; i++)
                    {
                        // Each extra page costs a 10-second pause before its request, so reading
                        // four more pages adds at least 40 seconds.
                        System.Threading.Thread.Sleep(10000);
                        // Page offsets arrive as strings. A value that is not a valid integer
                        // throws a FormatException here, and the catch below rethrows it.
                        int pageStart =Convert.ToInt32(cursorResult.pages[i].start);
                        GoogleImagSearchResultObject[] msg = GetImage(keys, options, pageStart, resultNumber);
                        arrayImages.AddRange(msg);
                        // The loop stops once at least resultNumber items exist, but nothing is
                        // trimmed. With resultNumber 10 and two pages of 8, the loop ends after
                        // the second page holding 16 items, and all 16 are returned.
                        if (arrayImages.Count >= resultNumber)
                        {
                            break;
                        }
                        
                    }
                   
                }

                // Only title and url are carried over. The image-specific fields are dropped here;
                // SearchImages returns them untouched.
                foreach (GoogleImagSearchResultObject imageResult in arrayImages)
                { 
                    ImageMessage tempMessage = new ImageMessage();
                    tempMessage.Title = imageResult.title;
                    tempMessage.Url = imageResult.url;
                    lstImageMessage.Add(tempMessage);
                }

            }
            catch (Exception ex)
            {
                // Any network, JSON or null-access failure reaches the caller; no partial list is
                // returned.
                throw ex;
            }
            return lstImageMessage;
        }

        /// <summary>
        ///按照配置搜索图片，返回图片数组
        /// </summary>
        /// <param name="keys">搜索关键词</param>
        /// <param name="options">配置</param>
        /// <returns>返回图片数组</returns>
        public ArrayList SearchImages(string keys,ISearchImageOptions options)
        {
            // SearchImages follows the same paging as Search but returns the raw result objects
            // and trims them to exactly resultNumber.
            ArrayList arrayImages = new ArrayList();
            try
            {
                string url = GetUrl(keys, options, 0);
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Referer = this.url;

                WebResponse webResponse = httpWebRequest.GetResponse();
                StreamReader streamReader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8);
                string jsonValue = streamReader.ReadToEnd();


                IamgeGoogleResponse message =
                    Jayrock.Json.Conversion.JsonConvert.Import<IamgeGoogleResponse>(jsonValue);


                GoogleImagSearchResultObject[] objectResult = message.responseData.results;
                int resultNumber = options.ResultNumber;
                arrayImages.AddRange(objectResult);

                GoogleSearchResultCursor cursorResult = message.responseData.cursor;

                if (!(cursorResult.pages.Length == 0 || cursorResult.pages.Length == 1))
                {
                    int pageNumber = cursorResult.pages.Length;
                    for (int i = 1; i < pageNumber; i++)
                    {
                        System.Threading.Thread.Sleep(10000);
                        int pageStart = Convert.ToInt32(cursorResult.pages[i].start);
                        GoogleImagSearchResultObject[] msg = GetImage(keys, options, pageStart, resultNumber);
                        
                        arrayImages.AddRange(msg);
                        // Counts are checked only after each extra page. When the cursor lists
                        // fewer than two pages, the first page is returned as-is, even if it holds
                        // more than resultNumber.
                        if (arrayImages.Count == resultNumber)
                        {
                            break;
                        }
                        if (arrayImages.Count > (resultNumber))
                        {
                            // Cuts the surplus from the end. With resultNumber 10 and 16
                            // collected, RemoveRange(10, 6) leaves items 0 to 9.
                            arrayImages.RemoveRange(resultNumber, (arrayImages.Count - resultNumber));
                            break;
                        }

                    }

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return arrayImages;
        }

        /// <summary>
        /// Downloads imagUrl and writes it under directory, using the URL's last path segment as
        /// the file name. It returns true on success and false on any failure, never throwing.
        /// </summary>
        public bool SaveURlToFile(string imagUrl, string directory)
        {
            FileStream fileStream = null;
            try
            {
                    string imageName = "" ;
                    string[] url = imagUrl.Split('/');
                    // The last '/' segment becomes the name. For a URL ending in /a/pic.jpg the
                    // name is pic.jpg; a URL ending in '/' yields an empty name and returns false
                    // before any request.
                    imageName = Path.GetFileName(url[url.Length - 1]);
                    if (string.IsNullOrEmpty(imageName) || imageName == "." || imageName == "..")
                    {
                        return false;
                    }

                    HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(imagUrl);
                     WebResponse webResponse = httpWebRequest.GetResponse();
                     // The path is a plain concatenation, so directory needs its own trailing
                     // separator. For example, "C:\imgs\" plus pic.jpg gives C:\imgs\pic.jpg.
                     // FileMode.Create overwrites an existing file of that name.
                     fileStream = new FileStream(directory + imageName, FileMode.Create, FileAccess.Write); //创建
                     using (Stream responseStream = webResponse.GetResponseStream()) //正式开始沿HTTP协议访问URL获取服务器端的图片
                    {
                        byte[] data = new byte[1024];
                        int count = 0;
                        // The body is copied in chunks of up to 1024 bytes until Read returns 0 at
                        // end of stream.
                        while ((count = responseStream.Read(data, 0, data.Length)) != 0)
                        {
                            fileStream.Write(data, 0, count);//文件写入
                        }
                    }
                    return true;
            }
                catch (Exception)
                {
                    // Any failure, whether request, file creation or write, becomes false, so
                    // callers cannot tell the causes apart.
                    return false;
                }
                finally
                {
                    // The file is closed on every path, including a failure after it was created
                    // but before all data was written.
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
 
        }

        #endregion
        #region 私有方法
        /// <summary>
        /// 返回图片搜索的URL网址
        /// </summary>
        /// <param name="keys">搜索关键字</param>
        /// <param name="options">搜索选项</param>
        /// <returns>生成一个Url网址</returns>
        private string GetUrl(string keys, ISearchImageOptions options,int page)
        {
            string url = "";
            url = string.Format(ImageSearhURL, Uri.EscapeDataString(keys), this.key, this.userIp);

            // Each filter is added only when its option differs from the literal "any". The option
            // string is inserted verbatim, so ImageSizes.SmallMedium adds its whole '|'-joined
            // value.
            if (options.ImageType != ImageTypes.Any)
            {
                url = url + "&as_filetype=" + options.ImageType;
            }
            #region 图片大小
            if (options.IamgeSize != ImageSizes.Any)
            {
                url = url + "&imgsz=" + options.IamgeSize;
            }    
            #endregion
            #region 图片色彩
            if (options.ColorType != Coloration.Any)
            {
                url = url + "&imgc=" + options.ColorType;
            }
            #endregion
            url += "&rsz=8"; 

              // The page argument is a result offset taken from the cursor, not a page index.
              url = url + "&start=" + page.ToString();
            return url;
        }

        /// <summary>
        /// 返回图片搜索下一页的结果
        /// </summary>
        /// <param name="keys">搜索关键字</param>
        /// <param name="options">搜索选项</param>
        /// <param name="page">返回搜索的页数</param>
        /// <returns>返回当前页的结果数组</returns>
        private GoogleImagSearchResultObject[] GetImage(string keys, ISearchImageOptions options,int page,int maxNumber)
        {
            string url = GetUrl(keys, options, page);
         
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Referer = this.url;

            WebResponse webResponse = httpWebRequest.GetResponse();
            StreamReader streamReader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8);
            string jsonValue = streamReader.ReadToEnd();

            IamgeGoogleResponse message =
                Jayrock.Json.Conversion.JsonConvert.Import<IamgeGoogleResponse>(jsonValue);

            GoogleImagSearchResultObject[] objectResult = message.responseData.results;

            return objectResult;
        }
        #endregion
    }




    /// <summary>
    /// 自定义的图片Message类
    /// </summary>
    public class ImageMessage:IImageMessage
    {
        private string title;
        private string url;

        /// <summary>
        /// Both fields start as empty strings, so a new message never reports null.
        /// </summary>
        public ImageMessage()
        {
            this.title = "";
            this.url = "";
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }
    }
}
