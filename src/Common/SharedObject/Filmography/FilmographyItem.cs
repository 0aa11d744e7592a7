/*
 * Groups filmography entries under one FilmographyType.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Filmography
{
    [DataContract]
    public class FilmographyItem
    {
        /// <summary>
        /// Starts Children as an empty list so entries can be added without a null check.
        /// </summary>
        public FilmographyItem()
        {
            Children = new List<FilmographyItemChild>();
        }

        [DataMember]
        public FilmographyType Type { get; set; }

        [DataMember]
        public List<FilmographyItemChild> Children { get; set; }
    }
}
