/*
 * Marker type for execution contexts made by registered factory functions.
 */
namespace OpenRTM.Core
{
    public interface IExecutionContext
    {
    }
}
