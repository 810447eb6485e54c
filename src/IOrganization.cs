/*
 * Marker type for organizations passed through IProtocolManager.CreateOrganization.
 */
namespace OpenRTM.Core
{
    public interface IOrganization
    {
    }
}
