/*
 * A photo record whose equality depends on its Image value alone.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class Photo : IEquatable<Photo>
    {
        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public string Image { get; set; }

        [DataMember]
        public int Width { get; set; }

        [DataMember]
        public int Length { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public PhotoType Type { get; set; }

        /// <summary>
        /// Null is never equal and the same instance always is; otherwise two photos with Image
        /// "a.jpg" are equal even when their Link, size or date differ.
        /// </summary>
        public bool Equals(Photo other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return Image.Equals(other.Image);
        }
    }
}
