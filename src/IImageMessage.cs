/*
 * Declares the title and URL each image search result exposes.
 */
namespace SearchLib
{
    public interface IImageMessage
    {
        string Title
        {
            get;
            set;
        }

        string Url
        {
            get;
            set;
        }
    }
}
