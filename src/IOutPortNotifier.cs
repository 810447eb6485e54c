/*
 * Out-port side of a data connection: raises Notify on write, serves reads.
 */
namespace OpenRTM.Core
{
    public interface IOutPortNotifier
    {
        event Function Notify;
        bool Read(ref object data, bool option);
        void NotifyError(string connectorId);
    }
}
