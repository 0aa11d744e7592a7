/*
 * Filmography child label kinds; Unknown is the only member defined.
 */
namespace Common.SharedObject.Filmography
{
    public enum FilmographyChildLabelType
    {
        Unknown
    }
}
