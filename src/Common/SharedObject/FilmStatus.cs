/*
 * Film status values; Unknown, value zero, is the only member.
 */
namespace Common.SharedObject
{
    public enum FilmStatus
    {
        Unknown
    }
}
