/*
 * Base entity that adds a name and a link to the Id from Data.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class CommonEntity : Data
    {
        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
