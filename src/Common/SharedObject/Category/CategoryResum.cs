/*
 * A category that carries how many elements it holds; ToString gives "Comedy - 12" for Name
 * "Comedy" and ElementsNumber 12.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Category
{
    [DataContract]
    public class CategoryResum : CategoryBase, IEquatable<CategoryBase>
    {
        [DataMember]
        public long ElementsNumber { get; set; }

        public override string ToString()
        {
            return string.Format("{0} - {1}", Name, ElementsNumber);
        }

    }
}
