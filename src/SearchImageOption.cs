/*
 * Default image search settings used with GoogleImageSearchClient. Each property is a plain stored
 * value with no validation, so any string or number set here goes straight into the request URL or
 * the paging loop.
 */
namespace SearchLib
{
    public class SearchImageOption : ISearchImageOptions
    {
        private int resultNumber;
        private string imgeSize;
        private string imageType;
        private string colorType;

        /// <summary>
        /// The defaults target 4 results and add three filters, because none of them is "any".
        /// GetUrl therefore appends &amp;as_filetype=jpg&amp;imgsz=icon&amp;imgc=color unless a
        /// property is changed.
        /// </summary>
        public SearchImageOption()
        {
            this.resultNumber = 4;
            this.imgeSize = SearchLib.ImageSizes.Icon;
            this.imageType = SearchLib.ImageTypes.Jgp;
            this.colorType = SearchLib.Coloration.Colorr;
        }

        #region ISearchImageOptions 成员

        public string ColorType
        {
            get { return this.colorType; }
            set { this.colorType = value; }
        }

        public string ImageType
        {
            get { return this.imageType; }
            set { this.imageType = value; }
        }

        public string IamgeSize
        {
            get { return this.imgeSize; }
            set { this.imgeSize = value; }
        }

        public int ResultNumber
        {
            get { return this.resultNumber; }
            set { this.resultNumber = value; }
        }
        #endregion
    }
}
