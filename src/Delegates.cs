/*
 * Callback shapes: Function is the parameterless action used for port events and stop actions, the
 * others create and delete components and execution contexts.
 */
namespace OpenRTM.Core
{
    public delegate void Function();

    public delegate IRTObject CreateRtcFunc(Manager manager);

    public delegate void DeleteRtcFunc(IRTObject rtc);

    public delegate IExecutionContext CreateECFunc();

    public delegate void DeleteECFunc(IExecutionContext ec);
}
