/*
 * Two small serialization types: a base with a Name and a MongoDB key Id, and a subclass that adds
 * FirstName.
 */
using System.Runtime.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Common
{
    [DataContract]
    public class TestClassSerialisation
    {
        [DataMember]
        public string Name { get; set; }

        [BsonId]
        [DataMember]
        public ObjectId Id { get; set; }
    }

    [DataContract]
    public class TestClassConret : TestClassSerialisation
    {
        [DataMember]
        public string FirstName { get; set; }
    }
}
