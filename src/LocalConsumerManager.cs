namespace OpenRTM.Core
{
    /// <summary>
    /// Holds the consumer; the provider's manager hands it the service.
    /// </summary>
    public class LocalConsumerManager<T> : IPortConnectionManager<T> where T : class
    {
        public LocalConsumerManager(string instanceName, string typeName)
        {
        }

        public T Port { get; set; }

        public ReturnCode_t Connect(ConnectorProfile profile)
        {
            return ReturnCode_t.RTC_OK;
        }

        public ReturnCode_t Disconnect(string connectorId)
        {
            return ReturnCode_t.RTC_OK;
        }
    }
}
