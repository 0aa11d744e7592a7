/*
 * A director; it adds nothing to PersonBase but is marked IGetListable.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.User
{
    [DataContract]
    public class Director : PersonBase, IGetListable
    {

    }
}
