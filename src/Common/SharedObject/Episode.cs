/*
 * A serializable episode record with its name, position, production date, duration and link, kept
 * in a Season's Episodes list.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class Episode
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Position { get; set; }

        [DataMember]
        public DateTime ProductionDate { get; set; }

        [DataMember]
        public int Duration { get; set; }

        [DataMember]
        public string Link { get; set; }

    }
}
