/*
 * Logging sink; the system logger writes warnings to standard error.
 */
namespace OpenRTM.Core
{
    public interface ILogger
    {
        void Warn(string message);
    }
}
