/*
 * Payload of an image search reply: one page of hits and the paging cursor, both given non-null
 * defaults.
 */
namespace SearchLib
{
    public class ImageGoogleResponseData:IGoogleResponseData
    {
        private GoogleImagSearchResultObject[] _results;
        private GoogleSearchResultCursor _cursor;

        #region 构造函数
        /// <summary>
        /// results starts as an empty array and cursor as a fresh object, but that cursor's pages
        /// stays null until the JSON fills it.
        /// </summary>
        public ImageGoogleResponseData()
        {
            this._results = new GoogleImagSearchResultObject[0];
            this._cursor = new GoogleSearchResultCursor();

        }
        #endregion

        public GoogleImagSearchResultObject[] results
        {
            get { return this._results; }
            set { _results = value; }
        }
        public GoogleSearchResultCursor cursor
        {
            get { return this._cursor; }
            set { _cursor = value; }
        }
    }
}
