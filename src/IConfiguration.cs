/*
 * Activates a configuration set by ID; returns whether it was applied.
 */
namespace OpenRTM.Core
{
    public interface IConfiguration
    {
        bool ActivateConfigurationSet(string id);
    }
}
