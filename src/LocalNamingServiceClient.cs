/*
 * Keeps name-to-object bindings in memory; binding a name again replaces its object, and resolving
 * an unbound name returns null.
 */
using System.Collections.Generic;

namespace OpenRTM.Core
{
    public class LocalNamingServiceClient : INamingServiceClient
    {
        private readonly Dictionary<string, object> _objects = new Dictionary<string, object>();

        public void Bind(string name, object obj)
        {
            _objects[name] = obj;
        }

        public object Resolve(string name)
        {
            object obj;
            _objects.TryGetValue(name, out obj);
            return obj;
        }
    }
}
