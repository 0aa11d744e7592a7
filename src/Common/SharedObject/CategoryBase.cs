/*
 * A named, dated category with a description and link, which orders and compares by Name.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract(Namespace = "")]
    public class CategoryBase : Data, IComparable, IEquatable<CategoryBase>
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public string Link { get; set; }

        /// <summary>
        /// Orders by ordinal comparison of Name, so uppercase letters sort before lowercase. A null
        /// argument counts as smaller (returns 1), and any argument that is not a CategoryBase
        /// throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;

            var other = obj as CategoryBase;
            if (other == null)
                throw new Exception("Exception occur when object try cast to CategoryResum.");
            return string.Compare(Name, other.Name, StringComparison.Ordinal);
        }


        /// <summary>
        /// Equality depends only on Name, using case-sensitive ordinal string equality. Id,
        /// Description, Date and Link are ignored.
        /// </summary>
        public bool Equals(CategoryBase other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            return Name.Equals(other.Name);
        }
    }
}
