/*
 * This attribute on a field records an instance name, a port name and a type kind. The names
 * default to empty and the kind to DynamicContract unless named arguments set them.
 */
using System;

namespace OpenRTM.Core
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class ProviderAttribute : Attribute
    {
        public ProviderAttribute()
        {
            InstanceName = string.Empty;
            PortName = string.Empty;
            TypeKind = OpenRTM.Core.TypeKind.DynamicContract;
        }

        public string InstanceName { get; set; }

        public string PortName { get; set; }

        public TypeKind TypeKind { get; set; }
    }
}
