/*
 * One filmography entry: its label type, text value, year, linked film and a double note, stored
 * in a FilmographyItem's Children list.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Filmography
{
    [DataContract]
    public class FilmographyItemChild
    {
        [DataMember]
        public FilmographyChildLabelType LabelType { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public int Year { get; set; }

        [DataMember]
        public FilmBase Film { get; set; }

        [DataMember]
        public double Note { get; set; }
    }
}
