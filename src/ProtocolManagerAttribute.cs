/*
 * Names a protocol manager class; one per class and not passed to subclasses.
 */
using System;

namespace OpenRTM.Core
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ProtocolManagerAttribute : Attribute
    {
        public ProtocolManagerAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
