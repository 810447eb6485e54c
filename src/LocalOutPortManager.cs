namespace OpenRTM.Core
{
    /// <summary>
    /// The in-port's manager does the wiring; this one lets it read the port.
    /// </summary>
    public class LocalOutPortManager : IPortConnectionManager<IOutPortNotifier>, IOutPortCdr
    {
        public LocalOutPortManager(string instanceName, string typeName)
        {
        }

        public IOutPortNotifier Port { get; set; }

        public ReturnCode_t Connect(ConnectorProfile profile)
        {
            return ReturnCode_t.RTC_OK;
        }

        public ReturnCode_t Disconnect(string connectorId)
        {
            return ReturnCode_t.RTC_OK;
        }

        public void Get(out object data)
        {
            data = null;
            Port.Read(ref data, false);
        }
    }
}
