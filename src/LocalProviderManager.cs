/*
 * Connects a provider port to consumer ports by copying the provider's Service value into the
 * Service property of each matching consumer in the profile, and sets those properties to null
 * again on Disconnect.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OpenRTM.Core
{
    /// <summary>
    /// Hands the provider's service to the consumers of the same service in the profile's ports.
    /// </summary>
    public class LocalProviderManager<T> : IPortConnectionManager<T> where T : class
    {
        private readonly Dictionary<string, List<object>> _consumers = new Dictionary<string, List<object>>();

        public LocalProviderManager(string instanceName, string typeName)
        {
        }

        public T Port { get; set; }

        public ReturnCode_t Connect(ConnectorProfile profile)
        {
            // T must be generic with one argument, e.g. Provider<IGreeter> gives
            // Consumer<IGreeter>; a T without exactly one generic argument makes MakeGenericType
            // throw.
            Type consumerType = typeof(Consumer<>).MakeGenericType(typeof(T).GetGenericArguments());
            object service = typeof(T).GetProperty("Service").GetValue(Port);
            // The Port values of all managers in the profile are scanned, the provider's own
            // included; only those of the consumer type pass.
            List<object> consumers = profile.Ports.OfType<PortService>()
                .SelectMany(port => port.ConnectionManagers)
                .Select(conMgr => conMgr.GetType().GetProperty("Port")?.GetValue(conMgr))
                .Where(consumerType.IsInstanceOfType).ToList();
            foreach (object consumer in consumers)
            {
                consumerType.GetProperty("Service").SetValue(consumer, service);
            }
            // Kept per connector ID so Disconnect clears exactly these consumers.
            _consumers[profile.ConnectorId] = consumers;
            return ReturnCode_t.RTC_OK;
        }

        public ReturnCode_t Disconnect(string connectorId)
        {
            List<object> consumers;
            if (connectorId == null || !_consumers.Remove(connectorId, out consumers))
            {
                return ReturnCode_t.BAD_PARAMETER;
            }
            foreach (object consumer in consumers)
            {
                consumer.GetType().GetProperty("Service").SetValue(consumer, null);
            }
            return ReturnCode_t.RTC_OK;
        }
    }
}
