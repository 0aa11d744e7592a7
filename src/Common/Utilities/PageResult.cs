/*
 * Pairs downloaded HTML text with the HTTP status from the request. The text is empty when nothing
 * was received.
 */
using System.Net;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace CineBot.Utilities
{
    [DataContract]
    public class PageResult
    {
        public PageResult(string html, HttpStatusCode statusException)
        {
            Html = html;
            StatusException = statusException;
        }

        public string Html { get; set; }

        public System.Net.HttpStatusCode StatusException { get; set; }

        ~PageResult()
        {
            Html = null;
        }

    }
}
