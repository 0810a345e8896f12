// Stand-in for the Jayrock JSON library, which no registry here serves: only the member that
// SearchLib calls, handing on to Newtonsoft.Json.
namespace Jayrock.Json.Conversion
{
    public static class JsonConvert
    {
        public static T Import<T>(string text)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(text);
        }
    }
}
