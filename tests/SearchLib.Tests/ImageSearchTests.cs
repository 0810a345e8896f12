using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace SearchLib.Tests
{
    [Collection("stand-in")]
    public class ImageSearchTests
    {
        private readonly GoogleImageSearchClient client = new GoogleImageSearchClient();
        private readonly StandInServer server;

        public ImageSearchTests(StandInServer server)
        {
            this.server = server;
        }

        [Fact]
        public void SearchWithTheDefaultOptionsGivesTheMatchingImagesOfBothPages()
        {
            // Eleven bird images come back in corpus order. The first is a /files/ row, which the
            // server prefixes with its own base URL, so its URL varies with the port.
            List<ImageMessage> messages = this.client.Search("bird", new SearchImageOption());

            Assert.Equal(new[] { "Blue bird " + this.server.BaseUrl + "/files/bird.jpg",
                "Robin http://images.example.com/robin.jpg", "Sparrow http://images.example.com/sparrow.jpg",
                "Parrot http://images.example.com/parrot.jpg", "Owl http://images.example.com/owl.jpg",
                "Finch http://images.example.com/finch.jpg", "Swan http://images.example.com/swan.jpg",
                "Gull http://images.example.com/gull.jpg", "Wren http://images.example.com/wren.jpg",
                "Kingfisher http://images.example.com/kingfisher.jpg", "Hawk http://images.example.com/hawk.jpg" },
                messages.Select(message => message.Title + " " + message.Url));
        }

        [Fact]
        public void SearchImagesIsCutToTheResultNumber()
        {
            SearchImageOption options = new SearchImageOption();
            // Nine keeps the first nine of the eleven matches, dropping Kingfisher and Hawk.
            options.ResultNumber = 9;

            Assert.Equal(new[] { "Blue bird", "Robin", "Sparrow", "Parrot", "Owl", "Finch", "Swan", "Gull", "Wren" },
                Titles(options));
        }

        [Fact]
        public void TheOptionsFilterByTypeSizeAndColour()
        {
            SearchImageOption options = new SearchImageOption();
            // All three options start at Any to get the full set of seven cats. The same options
            // object is then changed one field at a time, and each is set back to Any before the
            // next change, so each assertion checks a single filter.
            options.ImageType = ImageTypes.Any;
            options.IamgeSize = ImageSizes.Any;
            options.ColorType = Coloration.Any;
            Assert.Equal(new[] { "Orange cat", "Cat on a sofa", "Grey cat", "Cat in a garden", "Cat at the window",
                "Cat in a box", "Kitten" }, Titles(options, "cat"));
            // The query with "&" narrows the seven cats to one.
            Assert.Equal(new[] { "Cat in a box" }, Titles(options, "cat & box"));

            // A small-to-medium size leaves three of the seven cats.
            options.IamgeSize = ImageSizes.SmallMedium;
            Assert.Equal(new[] { "Orange cat", "Cat on a sofa", "Kitten" }, Titles(options, "cat"));

            options.IamgeSize = ImageSizes.Any;
            // Grey colouring leaves three cats, with no overlap needed with the size result.
            options.ColorType = Coloration.Gray;
            Assert.Equal(new[] { "Cat on a sofa", "Grey cat", "Cat in a box" }, Titles(options, "cat"));

            options.ColorType = Coloration.Any;
            // The Gif type keeps only the two cats whose URLs end in .gif.
            options.ImageType = ImageTypes.Gif;
            Assert.Equal(new[] { "Grey cat", "Cat in a garden" }, Titles(options, "cat"));
        }

        [Fact]
        public void SaveURlToFileSavesTheServedBytesUnderTheFileName()
        {
            string directory = NewDirectory();

            Assert.True(this.client.SaveURlToFile(this.server.BaseUrl + "/files/cat.png", directory));
            // Compares with the file the server sends, read from the same files folder beside the
            // test binaries, and expects the copy at directory plus the URL's file name.
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "files", "cat.png")),
                File.ReadAllBytes(directory + "cat.png"));
        }

        [Fact]
        public void SaveURlToFileFailsWithoutAFileNameOrOnA404()
        {
            string directory = NewDirectory();

            // A URL ending in "/" has no file name, and missing.png gets a 404 from the server;
            // both must return false and leave the directory empty.
            Assert.False(this.client.SaveURlToFile(this.server.BaseUrl + "/files/", directory));
            Assert.False(this.client.SaveURlToFile(this.server.BaseUrl + "/files/missing.png", directory));
            Assert.Empty(Directory.GetFiles(directory));
        }

        private List<string> Titles(ISearchImageOptions options, string keys = "bird")
        {
            // SearchImages returns items that are cast to GoogleImagSearchResultObject to read
            // title. A result of another type would make the cast throw.
            return this.client.SearchImages(keys, options).Cast<GoogleImagSearchResultObject>().Select(image => image.title).ToList();
        }

        private static string NewDirectory()
        {
            // A random name keeps tests from seeing each other's files; the trailing separator
            // lets the client append the file name directly.
            string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(directory);
            return directory;
        }
    }
}
