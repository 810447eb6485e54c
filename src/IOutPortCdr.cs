/*
 * Source that LocalOutPortManager implements; Get reads its out-port's latest value.
 */
namespace OpenRTM.Core
{
    public interface IOutPortCdr
    {
        void Get(out object data);
    }
}
