/*
 * Plain data types for an award edition and its entries, each linking a lightweight film reference
 * to a status and a value. Both derive from Data, so each carries its own Id.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
    [DataContract]
    public class Award : Data
    {
        /// <summary>
        /// Items starts as an empty list, so entries can be added without a null check.
        /// </summary>
        public Award()
        {
            Items = new List<AwardItem>();
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int EditionNumber { get; set; }

        [DataMember]
        public List<AwardItem> Items { get; set; }
    }

    [DataContract]
    public class AwardItem : Data
    {
        [DataMember]
        public FilmBase Film { get; set; }

        [DataMember]
        public AwardType Status { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
