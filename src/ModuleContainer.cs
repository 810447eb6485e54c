/*
 * Stores create and delete functions in dictionaries and runs the matching create function on
 * request.
 */
using System.Collections.Generic;

namespace OpenRTM.Core
{
    /// <summary>
    /// Keeps the factories of components by type name and of execution contexts by name.
    /// </summary>
    public class ModuleContainer
    {
        private readonly Dictionary<string, (CreateRtcFunc Create, DeleteRtcFunc Delete)> _components =
            new Dictionary<string, (CreateRtcFunc Create, DeleteRtcFunc Delete)>();
        private readonly Dictionary<string, (CreateECFunc Create, DeleteECFunc Delete)> _contexts =
            new Dictionary<string, (CreateECFunc Create, DeleteECFunc Delete)>();

        public void RegisterComponent(ComponentProfile prof, CreateRtcFunc createFunc, DeleteRtcFunc deleteFunc)
        {
            // Registering a type name again replaces its functions; a null TypeName makes the
            // dictionary throw.
            _components[prof.TypeName] = (createFunc, deleteFunc);
        }

        public IRTObject CreateComponent(Manager manager, string typeName, string instanceName)
        {
            // An unregistered type name gives null rather than an exception.
            if (!_components.TryGetValue(typeName, out var functions))
            {
                return null;
            }
            IRTObject rtc = functions.Create(manager);
            // The instance name is set after the factory returns, overriding any name the factory
            // set.
            rtc.InstanceName = instanceName;
            return rtc;
        }

        public void RegisterExecutionContext(string ecName, CreateECFunc createFunc, DeleteECFunc deleteFunc)
        {
            _contexts[ecName] = (createFunc, deleteFunc);
        }

        public IExecutionContext CreateExecutionContext(string ecName)
        {
            // An unknown context name gives null.
            return _contexts.TryGetValue(ecName, out var functions) ? functions.Create() : null;
        }
    }
}
