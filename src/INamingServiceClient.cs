/*
 * Binds objects to names and resolves names back to objects.
 */
namespace OpenRTM.Core
{
    public interface INamingServiceClient
    {
        void Bind(string name, object obj);
        object Resolve(string name);
    }
}
