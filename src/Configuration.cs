/*
 * Adapts a ConfigurationManager to IConfiguration: activating a set by ID forwards to the
 * manager's Activate and returns its result.
 */
namespace OpenRTM.Core
{
    public class Configuration : IConfiguration
    {
        private readonly ConfigurationManager _configManager;

        public Configuration(ConfigurationManager configManager)
        {
            _configManager = configManager;
        }

        public bool ActivateConfigurationSet(string id)
        {
            return _configManager.Activate(id);
        }
    }
}
