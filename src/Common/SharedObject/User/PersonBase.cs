/*
 * Name, photo and link fields shared by the credited people kept in seasons and series.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.User
{
    /// <summary>
    /// KnownType lets DataContractSerializer accept these five subclasses wherever PersonBase is
    /// declared.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Creator))]
    [KnownType(typeof(Writer))]
    [KnownType(typeof(Producer))]
    [KnownType(typeof(Director))]
    [KnownType(typeof(Actor))]
    public class PersonBase : Data
    {
        [DataMember]
        public string FullName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string Photo { get; set; }

        [DataMember]
        public string Link { get; set; }
    }
}
