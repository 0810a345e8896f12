using System.Collections.Generic;
using System.Linq;
using SearchLib.GoogleWeb;
using Xunit;

namespace SearchLib.Tests
{
    [Collection("stand-in")]
    public class WebSearchTests
    {
        private readonly GoogleWebSearchClient client = new GoogleWebSearchClient();

        [Fact]
        public void SearchCountsTheMatchingRows()
        {
            // Ten corpus rows contain "river" in title or content. Only one matches "water &
            // salt".
            Assert.Equal(10, this.client.Search("river"));
            Assert.Equal(1, this.client.Search("water & salt"));
        }

        [Fact]
        public void SearchTextPagesThroughTheCursorAndStopsAtTheCount()
        {
            // Nine is one short of the ten river matches, so the list must stop at nine even
            // though the cursor offers more.
            List<string> titles = this.client.SearchText("river", 9).Cast<GoogleWebSearchResultObject>().Select(result => result.title).ToList();

            Assert.Equal(new[] { "The Nile River", "Amazon Basin", "River Danube", "Thames Walks", "Yangtze cruises",
                "Mekong delta", "The Rhine", "Volga River", "How rivers form" }, titles);
        }

        [Fact]
        public void SearchGivesMessagesOfTitleContentAndUrl()
        {
            // Eight is asked for but only two rows match, so the list is shorter than the number
            // requested.
            List<WebSearchMessage> messages = this.client.Search("mountain", 8);

            Assert.Equal(2, messages.Count);
            Assert.Equal("Mountain huts of the Alps", messages[0].TitleLine);
            Assert.Equal("Where to sleep on a walk across the Alps.", messages[0].DecsriptionLine);
            Assert.Equal("http://www.example.com/alps", messages[0].FirstPageOfUrl);
            Assert.Equal("Andes treks", messages[1].TitleLine);
        }

        [Fact]
        public void AWordThatMatchesNothingGivesNothing()
        {
            // No matches gives a count of 0 and empty lists, not null.
            Assert.Equal(0, this.client.Search("zebra"));
            Assert.Empty(this.client.SearchText("zebra", 8));
            Assert.Empty(this.client.Search("zebra", 8));
        }
    }
}
