/*
 * Fans Connect and Disconnect out to the connection managers in list order and returns the first
 * code that is not RTC_OK; the managers after it in the list are then not called.
 */
using System;
using System.Collections.Generic;

namespace OpenRTM.Core
{
    /// <summary>
    /// A port as other ports see it: connecting and disconnecting is handed to each of its
    /// connection managers, which find their peers through the profile's ports.
    /// </summary>
    public class PortService : IPortService
    {
        public PortService(string name, IProtocolManager protocolManager,
            List<IConnectionManager> conMgrs, Dictionary<string, object> properties)
        {
            ConnectionManagers = conMgrs;
        }

        /// <summary>
        /// Connection managers search this list on the profile's port services to find their
        /// counterpart.
        /// </summary>
        public List<IConnectionManager> ConnectionManagers { get; private set; }

        public ReturnCode_t Connect(ref ConnectorProfile profile)
        {
            // A missing ID gets a new GUID, written back through the ref profile so the caller and
            // every manager see the same ID.
            if (string.IsNullOrEmpty(profile.ConnectorId))
            {
                profile.ConnectorId = Guid.NewGuid().ToString();
            }
            foreach (IConnectionManager conMgr in ConnectionManagers)
            {
                ReturnCode_t ret = conMgr.Connect(profile);
                if (ret != ReturnCode_t.RTC_OK)
                {
                    return ret;
                }
            }
            return ReturnCode_t.RTC_OK;
        }

        public ReturnCode_t Disconnect(string connectorId)
        {
            foreach (IConnectionManager conMgr in ConnectionManagers)
            {
                ReturnCode_t ret = conMgr.Disconnect(connectorId);
                if (ret != ReturnCode_t.RTC_OK)
                {
                    return ret;
                }
            }
            return ReturnCode_t.RTC_OK;
        }
    }
}
