/*
 * Port as connectors see it; Connect takes the profile by ref so its ID can be filled in.
 */
namespace OpenRTM.Core
{
    public interface IPortService
    {
        ReturnCode_t Connect(ref ConnectorProfile profile);
        ReturnCode_t Disconnect(string connectorId);
    }
}
