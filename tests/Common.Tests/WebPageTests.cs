/*
 * Runs Utility's web helpers against a local TestWebServer: fetching, HTML parsing, link
 * rewriting, image size and failure statuses. The constructor publishes an HTML page and a PNG,
 * and Dispose closes the server after each test. The page has relative and absolute links and
 * unclosed table tags, so the parser and the rewriter must handle both.
 */
using System;
using System.Linq;
using System.Net;
using CineBot.Utilities;
using Xunit;

namespace Common.Tests
{
    public class WebPageTests : IDisposable
    {
        // A 30 x 45 red PNG.
        private static readonly byte[] Poster = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAB4AAAAtCAIAAAA2vEz2AAAALUlEQVR42u3MMQ0AAAgDsCmZfynIQgUJR5PezbRHolar1Wq1Wq1Wq9VqtfpFvSXTW2RFhWqAAAAAAElFTkSuQmCC");

        /// <summary>
        /// xUnit makes a new instance for each test, so each one gets its own server and port.
        /// </summary>
        private readonly TestWebServer _server = new TestWebServer();

        public WebPageTests()
        {
            _server.Add("/films.html", "text/html; charset=utf-8",
                "<html><head><title>Films à l'affiche</title></head><body>"
                + "<a href=\"/film/leon\">Léon</a><img src=\"affiche.png\"><a href=\"http://example.org/taxi\">Taxi</a>"
                + "<table><tr><td>Gaumont<tr><td>Pathé</table></body></html>");
            _server.Add("/affiche.png", "image/png", Poster);
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        [Fact]
        public void FetchesParsesAndMeasuresAPage()
        {
            var page = Utility.GetPage(_server.Url("/films.html"));
            Assert.Equal(HttpStatusCode.OK, page.StatusException);
            Assert.Contains("Léon", page.Html);
            Assert.True(Utility.UrlExists(_server.Url("/films.html")));

            // Host plus path has no scheme here, yet the page is still fetched.
            var body = Utility.GetBodyNode(_server.Host + "/films.html");
            Assert.Equal(HttpStatusCode.OK, body.StatusException);
            Assert.Equal("Films à l'affiche", body.Node.SelectSingleNode("//title").InnerText);
            // The tr and td tags are never closed, but each row still yields its own text.
            Assert.Equal(new[] { "Gaumont", "Pathé" }, body.Node.SelectNodes("//tr").Select(a => a.InnerText));

            // The page is fetched from this URL, and relative links are resolved against it:
            // "affiche.png" becomes /affiche.png because the page sits at the root.
            var html = Utility.RelativeToAbsolutePathsInHtml(_server.Url("/films.html"));
            Assert.Contains("href=\"" + _server.Url("/film/leon") + "\"", html);
            Assert.Contains("src=\"" + _server.Url("/affiche.png") + "\"", html);
            Assert.Contains("href=\"http://example.org/taxi\"", html);

            // The tuple is height then width: 45, then 30.
            Assert.Equal(Tuple.Create(45, 30), _server.Url("/affiche.png").GetHeigthWidthImage());
        }

        [Fact]
        public void AMissingPageIsNotFoundAnEmptyUrlABadRequestAndADownServerAnError()
        {
            var page = Utility.GetPage(_server.Url("/nikita.html"));

            Assert.Equal(HttpStatusCode.NotFound, page.StatusException);
            // A missing page leaves Html as an empty string, not null.
            Assert.Equal(string.Empty, page.Html);
            Assert.False(Utility.UrlExists(_server.Url("/nikita.html")));
            Assert.Equal(HttpStatusCode.BadRequest, Utility.GetPage("").StatusException);

            var stopped = new TestWebServer();
            stopped.Dispose();
            // A closed server makes UrlExists throw WebException instead of returning false.
            Assert.Throws<WebException>(() => Utility.UrlExists(stopped.Url("/films.html")));
        }

        [Fact]
        public void GetHeigthWidthImageGivesNullForAPageThatIsNotAnImage()
        {
            Assert.Null(_server.Url("/films.html").GetHeigthWidthImage());
        }

        [Fact]
        public void ConvertRelativePathsToAbsoluteLeavesAbsoluteLinksAndDoublesNoSlash()
        {
            var html = Utility.ConvertRelativePathsToAbsolute("<a href=\"/a\"><img src=\"b.png\"><a href=\"https://c.org/d\">", "http://cine.fr/");

            // The base ends in a slash and href starts with one, yet the result holds a single
            // slash.
            Assert.Equal("<a href=\"http://cine.fr/a\"><img src=\"http://cine.fr/b.png\"><a href=\"https://c.org/d\">", html);
        }
    }
}
