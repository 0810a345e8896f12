/*
 * Four on/off switches for which parts of a web result to include. The constructor turns every one
 * of them on, so a new instance asks for all parts.
 */
namespace SearchLib.GoogleWeb
{
    public class WebSearchOption
    {
        private bool titleLine;
        private bool description;
        private bool url;
        private bool fristPageUrl;
        
        /// <summary>
        /// Every flag defaults to true; callers turn off only the parts they do not want.
        /// </summary>
        public WebSearchOption()
        {
            this.titleLine = true;
            this.description = true;
            this.url = true;
            this.fristPageUrl = true;
        }

        public bool Url
        {
            get { return this.url; }
            set { this.url = value; }
        }
        public bool FristPageUrl
        {
            get { return this.fristPageUrl; }
            set { this.fristPageUrl = value; }
        }
        public bool Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
        public bool TitleLine
        {
            get { return this.titleLine; }
            set { this.titleLine = value; }
        }
    }
}
