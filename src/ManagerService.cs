/*
 * Creates components by forwarding to the protocol manager of the Manager it holds, passing that
 * Manager along.
 */
namespace OpenRTM.Core
{
    public class ManagerService : IManagerService
    {
        private readonly Manager _manager;

        public ManagerService(Manager manager)
        {
            _manager = manager;
        }

        public IRTObject CreateComponent(string typeName, string instanceName)
        {
            return _manager.ProtocolManager.CreateComponent(_manager, typeName, instanceName);
        }
    }
}
