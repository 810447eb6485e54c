/*
 * Wires an in-port to an out-port named in the same connector profile, keeping one stop action per
 * connector ID. Connect finds the out-port's LocalOutPortManager and builds a pusher or a pull
 * action from the profile's properties; Disconnect removes that action and calls it.
 */
using System.Collections.Generic;
using System.Linq;

namespace OpenRTM.Core
{
    /// <summary>
    /// Connects its in-port to the out-port of the profile: a pusher for push connections, an
    /// action on Require for pull connections.
    /// </summary>
    public class LocalInPortManager : IPortConnectionManager<IInPortRequester>, IInPortCdr
    {
        private readonly string _typeName;
        private readonly Dictionary<string, Function> _connections = new Dictionary<string, Function>();

        public LocalInPortManager(string instanceName, string typeName)
        {
            _typeName = typeName;
        }

        public IInPortRequester Port { get; set; }

        public ReturnCode_t Connect(ConnectorProfile profile)
        {
            // Only the first LocalOutPortManager among the profile's port services is used;
            // without one the connection is refused.
            LocalOutPortManager outport = profile.Ports.OfType<PortService>()
                .SelectMany(port => port.ConnectionManagers).OfType<LocalOutPortManager>().FirstOrDefault();
            if (outport == null)
            {
                return ReturnCode_t.BAD_PARAMETER;
            }
            // The dataport.dataflow_type key must be present, as the dictionary indexer throws on
            // a missing key; the comparison is exact, so Push is refused.
            string dataflowType = profile.Properties["dataport.dataflow_type"] as string;
            if (dataflowType == DataPortConstants.PUSH)
            {
                _connections[profile.ConnectorId] = PusherFactory.CreatePusher(profile.ConnectorId,
                    profile.Properties["dataport.subscription_type"] as string, outport.Port, this,
                    profile.Properties);
                return ReturnCode_t.RTC_OK;
            }
            if (dataflowType == DataPortConstants.PULL)
            {
                _connections[profile.ConnectorId] = TractorFactory.CreateAction(profile.ConnectorId,
                    _typeName, Port, outport, profile.Properties);
                return ReturnCode_t.RTC_OK;
            }
            return ReturnCode_t.BAD_PARAMETER;
        }

        public ReturnCode_t Disconnect(string connectorId)
        {
            Function stop;
            // The null check comes first because Dictionary.Remove throws on a null key; an
            // unknown ID returns BAD_PARAMETER.
            if (connectorId == null || !_connections.Remove(connectorId, out stop))
            {
                return ReturnCode_t.BAD_PARAMETER;
            }
            stop();
            return ReturnCode_t.RTC_OK;
        }

        public void Put(object data)
        {
            // Writes into the in-port with option false; this manager is what the pusher is given
            // as its sink.
            Port.Write(data, false);
        }
    }
}
