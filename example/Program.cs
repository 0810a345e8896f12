/*
 * Runs one web search and one image search against a server named on the command line and prints
 * the results. The first argument replaces the Google host in both clients' static search URLs, so
 * this must happen before any client is built. The remaining arguments are joined with spaces into
 * the query. The first image found is then downloaded into a temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SearchLib;
using SearchLib.GoogleWeb;

namespace Example
{
    public class Program
    {
        /// <summary>
        /// dotnet run --project example -- http://127.0.0.1:PORT KEYWORDS
        /// </summary>
        public static void Main(string[] args)
        {
            // Joins every argument after the first, so "URL red car" gives "red car"; with only
            // the URL it gives an empty query, and with no arguments at all the count of -1 makes
            // Join throw.
            string keyWord = string.Join(" ", args, 1, args.Length - 1);
            // Replace works only while the static URL still holds the Google host; the change
            // lasts for the whole process and affects every client made afterwards.
            GoogleWebSearchClient.WebSearchURL = GoogleWebSearchClient.WebSearchURL.Replace("https://ajax.googleapis.com", args[0]);
            GoogleImageSearchClient.ImageSearhURL = GoogleImageSearchClient.ImageSearhURL.Replace("https://ajax.googleapis.com", args[0]);

            GoogleWebSearchClient webClient = new GoogleWebSearchClient();
            Console.WriteLine("Estimated result count: " + webClient.Search(keyWord));
            List<WebSearchMessage> pages = webClient.Search(keyWord, 10);
            Console.WriteLine("Web results: " + pages.Count);
            foreach (WebSearchMessage page in pages)
            {
                Console.WriteLine("  " + page.TitleLine + " | " + page.DecsriptionLine + " | " + page.FirstPageOfUrl);
            }

            GoogleImageSearchClient imageClient = new GoogleImageSearchClient();
            List<ImageMessage> images = imageClient.Search(keyWord, new SearchImageOption());
            Console.WriteLine("Images: " + images.Count);
            foreach (ImageMessage image in images)
            {
                Console.WriteLine("  " + image.Title + " | " + image.Url);
            }
            if (images.Count > 0)
            {
                // The trailing separator matters because the saved file's path is the directory
                // string with the file name appended, as the image tests read it back.
                string directory = Path.Combine(Path.GetTempPath(), "searchlib-example") + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(directory);
                Console.WriteLine("Saved " + images[0].Url + " into " + directory + ": " + imageClient.SaveURlToFile(images[0].Url, directory));
            }
        }
    }
}
