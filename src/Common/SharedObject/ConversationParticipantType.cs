/*
 * Participant kinds in a conversation; Unknown is the only member.
 */
namespace Common.SharedObject
{
    public enum ConversationParticipantType
    {
        Unknown
    }
}
