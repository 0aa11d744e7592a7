/*
 * Pairs a parsed HTML node with the HTTP status from fetching its page. The node is null when the
 * body could not be found or parsing ran out of memory.
 */
using System.Net;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using HtmlAgilityPack;

namespace CineBot.Utilities
{
    [DataContract]
    public class NodeResult
    {
        public NodeResult(HtmlNode node, HttpStatusCode statusException)
        {
            Node = node;
            StatusException = statusException;
        }

        public HtmlNode Node { get; set; }
        
        public System.Net.HttpStatusCode StatusException { get; set; }

        ~NodeResult()
        {
            Node = null;
        }

    }
}
