/*
 * Video kinds; Unknown, value zero, is the only member.
 */
namespace Common.SharedObject
{
    public enum VideoType
    {
        Unknown
    }
}
