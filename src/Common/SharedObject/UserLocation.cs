/*
 * A timestamped position: UserLocation pairs a date with a Location holding latitude and longitude
 * as doubles.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
    [DataContract]
    public class UserLocation
    {
        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public Location Location { get; set; }
    }

    [DataContract]
    public class Location
    {
        [DataMember]
        public double Lat { get; set; }
        [DataMember]
        public double Lng { get; set; }
    }
}
