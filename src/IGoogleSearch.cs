/*
 * Connection settings shared by both search clients.
 */
namespace SearchLib
{
    public interface IGoogleSearch
    {
        string Key
        {
            get;
            set;
        }

        string URL
        {
            get;
            set;
        }

        string UserIp
        {
            get;
            set;
        }

    }
}
