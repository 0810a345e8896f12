/*
 * Filter settings that the image client's GetUrl reads for every request. It adds a URL parameter
 * for each string option that is not "any". ResultNumber is only a stopping target for paging.
 */
namespace SearchLib
{
        public interface ISearchImageOptions
        {
            string ColorType
            {
                get;
                set;
            }

            string ImageType
            {
                get;
                set;
            }
            string IamgeSize
            {
                get;
                set;
            }

            int ResultNumber
            {
                get;
                set;
            }
        }
      

    
}
