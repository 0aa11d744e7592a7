/*
 * A series document that extends Film with creators, status, format, seasons and channels, and can
 * be sorted by name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;
using Common.SharedObject.User;

namespace Common.SharedObject
{
    /// <summary>
    /// Stored fields with no matching member are skipped on read instead of making deserialisation
    /// fail.
    /// </summary>
    [DataContract]
    [BsonIgnoreExtraElements]
    public class Series : Film, IComparable
    {
        public Series()
        {
            Creators = new List<Creator>();
            Seasons = new List<Season>();
            Channels = new List<Channel>();
            Photos = new List<Photo>();
        }

        [DataMember]
        public List<Creator> Creators { get; set; }

        [DataMember]
        public FilmStatus Status { get; set; }

        [DataMember]
        public string Format { get; set; }


        [DataMember]
        public List<Season> Seasons { get; set; }

        [DataMember]
        public List<Channel> Channels { get; set; }

        /// <summary>
        /// Null sorts first and a non-Series throws; names are compared ordinally, so "Zorro" comes
        /// before "alpha" because 'Z' is 90 and 'a' is 97.
        /// </summary>
        public int CompareTo(object obj)
        {
            if(obj == null)
                return 1;

            var other = obj as Series;
            if(other == null)
                throw new Exception(string.Format("Exception occur when object try cast to {0}.", GetType()));

            return String.Compare(Name, other.Name, StringComparison.Ordinal);
        }
    }
}
