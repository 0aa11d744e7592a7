/*
 * Conversation kinds; Unknown, value zero, is the only member.
 */
namespace Common.SharedObject
{
    public enum ConversationType
    {
        Unknown
    }
}
