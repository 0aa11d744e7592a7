/*
 * Award kinds; Unknown, with value zero, is the only member.
 */
namespace Common.SharedObject
{
    public enum AwardType
    {
        Unknown
    }
}
