/*
 * Status fields common to the image and web reply types.
 */
namespace SearchLib
{
    public interface IGoogleResponse
    {

        string responseDetails
        {
            get;
            set;
        }

        string responseStatus
        {
            get;
            set;
        }

    }
}
