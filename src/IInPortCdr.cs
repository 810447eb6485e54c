/*
 * Sink that LocalInPortManager implements; Put writes data into its in-port.
 */
namespace OpenRTM.Core
{
    public interface IInPortCdr
    {
        void Put(object data);
    }
}
