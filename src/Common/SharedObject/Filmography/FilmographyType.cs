/*
 * Filmography kinds; Unknown, value zero, is the only member defined.
 */
namespace Common.SharedObject.Filmography
{
    public enum FilmographyType
    {
        Unknown
    }
}
