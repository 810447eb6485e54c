/*
 * In-port side of a data connection: raises Require on reads, accepts writes.
 */
namespace OpenRTM.Core
{
    public interface IInPortRequester
    {
        event Function Require;
        void Write(object data, bool option);
        void NotifyError(string connectorId);
    }
}
