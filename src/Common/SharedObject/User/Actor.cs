/*
 * A cast member: the PersonBase fields plus the Role played.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.User
{
    [DataContract]
    public class Actor : PersonBase
    {
        [DataMember]
        public string Role { get; set; }
    }
}
