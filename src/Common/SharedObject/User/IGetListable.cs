/*
 * Marker interface with no members, so implementing it requires nothing.
 */
namespace Common.SharedObject.User
{
    public interface IGetListable
    {
    }
}
