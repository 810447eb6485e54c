namespace OpenRTM.Core
{
    public interface IConnectionManager
    {
        ReturnCode_t Connect(ConnectorProfile profile);
        ReturnCode_t Disconnect(string connectorId);
    }

    public interface IPortConnectionManager<T> : IConnectionManager where T : class
    {
        /// <summary>
        /// The port object that this manager connects.
        /// </summary>
        T Port { get; set; }
    }
}
