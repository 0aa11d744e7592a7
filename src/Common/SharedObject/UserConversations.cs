/*
 * Per-user document tying a name and email to one message history slot for each of three
 * providers, plus the user's current browsing state. That state is the person, cinema and series
 * being consulted, the last location, and a tracked screening room. The provider constructor
 * creates only the slot for the given provider. AddConversation and GetConversations then reach
 * the slot that matches the type argument, so that slot must exist before either is called.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract] 
    public class UserConversations : Data
    {
        public UserConversations()
        {
        }

        /// <summary>
        /// Only the slot matching type gets a ProviderConversations. The other two remain null, and
        /// any other type value leaves all three null.
        /// </summary>
        public UserConversations(string senderId, ProviderConversationType type)
        {
            if (type == ProviderConversationType.Facebook)
                FacebookConversations = new ProviderConversations(senderId);
            else if (type == ProviderConversationType.MicrosoftEmulator)
                MicrosoftEmulatorConversations = new ProviderConversations(senderId);
            else if (type == ProviderConversationType.Skype)
                SkypeConversations = new ProviderConversations(senderId);
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public ProviderConversations MicrosoftEmulatorConversations { get; set; }

        [DataMember]
        public ProviderConversations FacebookConversations { get; set; }

        [DataMember]
        public ProviderConversations SkypeConversations { get; set; }

        [DataMember]
        public Person CurrentConsultedPerson { get; set; }

        [DataMember]
        public Cinema CurrentConsultedCinema { get; set; }

        [DataMember]
        public Series CurrentConsultedSeries { get; set; }

        [DataMember]
        public UserLocation UserLocation { get; set; }

        [DataMember]
        public ProjectingRoom TrackedSeance { get; set; }
        
        /// <summary>
        /// Appends to the matching provider's list, which must already exist. For example, after
        /// construction with Skype, adding with Facebook dereferences a null slot. A type outside
        /// the three handled values adds nothing.
        /// </summary>
        public void AddConversation(ProviderConversationType type, Conversation conversation)
        {
            if (type == ProviderConversationType.Facebook)
                FacebookConversations.Conversations.Add(conversation);
            else if (type == ProviderConversationType.MicrosoftEmulator)
                MicrosoftEmulatorConversations.Conversations.Add(conversation);
            else if (type == ProviderConversationType.Skype)
                SkypeConversations.Conversations.Add(conversation);
        }

        /// <summary>
        /// Returns the live list rather than a copy, so changes made by callers land in the
        /// document. Returns null for a type outside the three handled values.
        /// </summary>
        public List<Conversation> GetConversations(ProviderConversationType type)
        {
            if (type == ProviderConversationType.Facebook)
                return FacebookConversations.Conversations;
                else if (type == ProviderConversationType.MicrosoftEmulator)
                    return MicrosoftEmulatorConversations.Conversations;
                else if (type == ProviderConversationType.Skype)
                    return SkypeConversations.Conversations;

             return null;
        }
    }
}
