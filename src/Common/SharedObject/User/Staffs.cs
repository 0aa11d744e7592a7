/*
 * A TechnicianMember base that extends PersonBase, and seven crew roles that derive from it
 * without adding members, so only the type tells the roles apart.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.User
{
    /// <summary>
    /// Adds nothing of its own; it only groups the technical roles below under one base.
    /// </summary>
    [DataContract]
    public class TechnicianMember : PersonBase
    {
        
    }

    [DataContract]
    public class ArtisticDirector : TechnicianMember
    {

    }

    [DataContract]
    public class ArtisticSupervisor : TechnicianMember
    {

    }

    [DataContract]
    public class CastingDirector : TechnicianMember
    {

    }

    [DataContract]
    public class ChiefEditor : TechnicianMember
    {

    }

    [DataContract]
    public class PhotographicDirector : TechnicianMember
    {

    }

    [DataContract]
    public class ProductionDesigner : TechnicianMember
    {

    }

    [DataContract]
    public class Wardrobe : TechnicianMember
    {

    }
}
