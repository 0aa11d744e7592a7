/*
 * Message history for one sender on one provider. It holds the provider type, the sender id and an
 * ordered list of Conversation entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
    [DataContract]
    public class ProviderConversations
    {
        public ProviderConversations()
        {
            Conversations = new List<Conversation>();
            
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the list exists before SenderId is set.
        /// </summary>
        public ProviderConversations(string senderId) :this()
        {
            SenderId = senderId;
        }

        [DataMember]
        public ProviderConversationType ProviderType { get; set; }

        [DataMember]
        public string SenderId { get; set; }

        [DataMember]
        public List<Conversation> Conversations { get; set; }
    }
}
