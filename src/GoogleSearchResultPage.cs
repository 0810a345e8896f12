/*
 * One entry of the cursor's page list. The clients pass start as the offset of a later request,
 * and the image client parses it as an integer.
 */
namespace SearchLib
{
    public class GoogleSearchResultPage
    {
        /// <summary>
        /// 开始
        /// </summary>
        public string start
        {
            get;
            set;
        }

        /// <summary>
        /// 标签
        /// </summary>
        public string label
        {
            get;
            set;
        }
    }
}
