/*
 * Component with a settable instance name, assigned after its factory creates it.
 */
namespace OpenRTM.Core
{
    public interface IRTObject
    {
        string InstanceName { get; set; }
    }
}
