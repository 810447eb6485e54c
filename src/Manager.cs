/*
 * Holds the protocol manager and initializes it with itself; ProtocolManager is already set when
 * Initialize runs.
 */
namespace OpenRTM.Core
{
    public class Manager
    {
        public Manager(IProtocolManager protocolManager)
        {
            ProtocolManager = protocolManager;
            protocolManager.Initialize(this);
        }

        public IProtocolManager ProtocolManager { get; private set; }
    }
}
