/*
 * A serializable channel record with a name, link and logo, built on top of Data.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class Channel : Data
    {

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public string Logo { get; set; }

    }
}
