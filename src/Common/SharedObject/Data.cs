/*
 * Root base class whose Id is used as the MongoDB document key and is also written by
 * data-contract serialization.
 */
using System.Runtime.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
    [DataContract]
    public class Data
    {
        [MongoDB.Bson.Serialization.Attributes.BsonId] 
        [DataMember]
        public ObjectId Id { get; set; }
    }
}
