using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GoogleSearch;
using Xunit;

namespace SearchLib.Tests
{
    /// <summary>
    /// The stand-in Google server on a free port with the sample corpus, both clients pointed at it.
    /// </summary>
    public class StandInServer : IDisposable
    {
        private readonly GoogleSearchServer server;

        public StandInServer()
        {
            // Port 0 asks the system for a free loopback port. The probe is stopped at once so the
            // server can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            this.server = new GoogleSearchServer(port, Path.Combine(AppContext.BaseDirectory, "corpus.tsv"));
            this.server.Start();
            // The host swap is on static fields, so it holds for every client any test creates
            // afterwards.
            GoogleWebSearchClient.WebSearchURL = GoogleWebSearchClient.WebSearchURL.Replace("https://ajax.googleapis.com", this.server.BaseUrl);
            GoogleImageSearchClient.ImageSearhURL = GoogleImageSearchClient.ImageSearhURL.Replace("https://ajax.googleapis.com", this.server.BaseUrl);
        }

        public string BaseUrl
        {
            get { return this.server.BaseUrl; }
        }

        public void Dispose()
        {
            this.server.Stop();
        }
    }

    [CollectionDefinition("stand-in")]
    public class StandInCollection : ICollectionFixture<StandInServer>
    {
    }
}
