/*
 * Connection between ports that can be connected, disconnected and queried.
 */
namespace OpenRTM.Core
{
    public interface IConnector
    {
        ReturnCode_t Connect();
        ReturnCode_t Disconnect();
        bool IsConnected { get; }
    }
}
