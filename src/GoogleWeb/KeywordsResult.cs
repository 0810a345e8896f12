/*
 * Pairs a keyword string with an integer result count. The constructor starts them at an empty
 * string and zero, so neither is null on a new instance.
 */
namespace SearchLib.GoogleWeb
{
    public class KeywordsResult
    {
        private string keywords;

        private int result;

        public KeywordsResult()
        {
            this.keywords = "";
            this.result = 0;
        }

        public string Keywords
        {
            get { return this.keywords; }
            set { this.keywords = value; }
        }

        public int Result
        {
            get { return result; }
            set { result = value; }
        }
    }
}
