/*
 * One exchanged message with its type, creation time, and sending and receiving participant types.
 * It has no Id of its own and is stored inside a ProviderConversations list.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
    [DataContract] 
    public class Conversation
    {
        [DataMember]
        public ConversationType Type { get; set; }

        [DataMember]
        public DateTime CreatedDate { get; set; }

        [DataMember]
        public ConversationParticipantType From { get; set; }

        [DataMember]
        public ConversationParticipantType To { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
