/*
 * Profile of a component type; its TypeName keys the factory registration.
 */
namespace OpenRTM.Core
{
    public class ComponentProfile
    {
        public string TypeName { get; set; }
    }
}
