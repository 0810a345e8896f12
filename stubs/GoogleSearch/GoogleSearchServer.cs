// Stand-in for Google's AJAX Search API, which is retired and can't be reached: answers the web and
// image search paths that SearchLib calls from a tab-separated corpus file, and serves the image files
// shipped in files/, on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace GoogleSearch
{
    public class GoogleSearchServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string baseUrl;
        // kind, url, title, content, and for images width, height, size, colour
        private readonly string[][] rows;

        public GoogleSearchServer(int port, string corpus)
        {
            this.baseUrl = "http://127.0.0.1:" + port;
            this.rows = File.ReadAllLines(corpus).Where(line => line.Length > 0).Select(line => line.Split('\t')).ToArray();
            this.listener.Prefixes.Add(this.baseUrl + "/");
        }

        public string BaseUrl
        {
            get { return this.baseUrl; }
        }

        public static void Main(string[] args)
        {
            string corpus = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "corpus.tsv");
            GoogleSearchServer server = new GoogleSearchServer(Convert.ToInt32(args[0]), corpus);
            server.Start();
            Console.WriteLine("Google search stand-in on " + server.BaseUrl + ", corpus " + corpus);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            this.listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            this.listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                Answer(context.Request, context.Response);
            }
        }

        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            string file = Path.Combine(AppContext.BaseDirectory, "files", name);
            byte[] body = new byte[0];
            if (path == "/ajax/services/search/web" || path == "/ajax/services/search/images")
            {
                response.ContentType = "application/json; charset=utf-8";
                body = Encoding.UTF8.GetBytes(Search(name == "web" ? "web" : "image", request.QueryString));
            }
            else if (path == "/files/" + name && File.Exists(file))
            {
                body = File.ReadAllBytes(file);
            }
            else
            {
                response.StatusCode = 404;
            }
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        private string Search(string kind, NameValueCollection query)
        {
            string[] words = (query["q"] ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int start = Convert.ToInt32(query["start"] ?? "0");
            int size = Convert.ToInt32(query["rsz"] ?? "4");
            List<string[]> matches = this.rows.Where(row => row[0] == kind
                && words.All(word => (row[2] + " " + row[3]).Contains(word, StringComparison.OrdinalIgnoreCase))
                && (kind == "web" || HasOptions(row, query))).ToList();
            // The cursor lists pages for every match, whereas Google's API stopped at 64 results
            // (8 pages).
            var answer = new
            {
                responseData = new
                {
                    results = matches.Skip(start).Take(size).Select(row => Result(kind, row)),
                    cursor = new
                    {
                        pages = Enumerable.Range(0, (matches.Count + size - 1) / size)
                            .Select(page => new { start = (page * size).ToString(), label = page + 1 }),
                        estimatedResultCount = matches.Count.ToString(),
                        currentPageIndex = start / size,
                        moreResultsUrl = this.baseUrl + "/search?q=" + Uri.EscapeDataString(query["q"] ?? "")
                    }
                },
                responseDetails = (string)null,
                responseStatus = 200
            };
            return JsonConvert.SerializeObject(answer);
        }

        private static bool HasOptions(string[] row, NameValueCollection query)
        {
            string type = query["as_filetype"];
            string sizes = query["imgsz"];
            string colour = query["imgc"];
            return (type == null || Path.GetExtension(row[1]).Equals("." + type, StringComparison.OrdinalIgnoreCase))
                && (sizes == null || sizes.Split('|').Contains(row[6]))
                && (colour == null || colour == row[7]);
        }

        private Dictionary<string, string> Result(string kind, string[] row)
        {
            Uri url = new Uri(row[1].StartsWith("/files/") ? this.baseUrl + row[1] : row[1]);
            Dictionary<string, string> result = new Dictionary<string, string>();
            result["GsearchResultClass"] = kind == "web" ? "GwebSearch" : "GimageSearch";
            result["unescapedUrl"] = url.OriginalString;
            result["url"] = url.AbsoluteUri;
            result["visibleUrl"] = url.Host;
            // Title is the corpus text as it stands, whereas Google's API wrapped the matched
            // words in title in <b> tags and gave the plain text only in titleNoFormatting.
            result["title"] = row[2];
            result["content"] = row[3];
            if (kind == "web")
            {
                result["titleNoFormatting"] = row[2];
            }
            else
            {
                // Image results carry only width and height here, whereas Google's also gave
                // thumbnail fields such as tbUrl, tbWidth and tbHeight.
                result["width"] = row[4];
                result["height"] = row[5];
            }
            return result;
        }
    }
}
