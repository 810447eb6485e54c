/*
 * Creates a component of a registered type under an instance name.
 */
namespace OpenRTM.Core
{
    public interface IManagerService
    {
        IRTObject CreateComponent(string typeName, string instanceName);
    }
}
