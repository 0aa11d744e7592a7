/*
 * Holds a single Link string; Person and Season keep collections of these.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class Vod
    {
        [DataMember]
        public string Link { get; set; }

    }
}
