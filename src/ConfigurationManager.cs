/*
 * Keeps configuration sets loaded from XML and applies one by ID to a target object through
 * reflection, matching each entry's Name to a field or property. Activate first converts and
 * validates every entry of the set and only writes the collected values once all have passed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace OpenRTM.Core
{
    /// <summary>
    /// Reads configuration sets from XML and sets the fields and properties of its target to the
    /// values of the set that is activated.
    /// </summary>
    public class ConfigurationManager
    {
        private readonly object _target;
        /// <summary>
        /// Starts empty, so Activate before Load finds no set and returns false.
        /// </summary>
        private ConfigurationSets _configurationSets = new ConfigurationSets();

        public ConfigurationManager(object target)
        {
            _target = target;
        }

        public void Load(TextReader reader)
        {
            // Each Load replaces every earlier set.
            _configurationSets = (ConfigurationSets)new XmlSerializer(typeof(ConfigurationSets)).Deserialize(reader);
        }

        /// <summary>
        /// Nothing of the set is applied unless every member exists and every validator accepts
        /// its value; an unknown set also returns false.
        /// </summary>
        public bool Activate(string id)
        {
            // With duplicate IDs the first set wins.
            ConfigurationSetsConfigurationSet set = (_configurationSets.ConfigurationSet
                ?? new ConfigurationSetsConfigurationSet[0]).FirstOrDefault(s => s.ID == id);
            if (set == null)
            {
                return false;
            }
            var values = new List<(MemberInfo Member, object Value)>();
            foreach (ConfigurationSetsConfigurationSetConfiguration conf in
                set.Configuration ?? new ConfigurationSetsConfigurationSetConfiguration[0])
            {
                // Names match case-sensitively, public or not; methods and events with that name
                // are skipped.
                MemberInfo member = _target.GetType().GetMember(conf.Name,
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m is FieldInfo || m is PropertyInfo);
                if (member == null)
                {
                    return false;
                }
                Type type = member is FieldInfo field ? field.FieldType : ((PropertyInfo)member).PropertyType;
                // The XML text becomes the member's type with the invariant culture, e.g. 11 for
                // an int Gain; text that cannot be converted throws rather than returning false.
                object value = Convert.ChangeType(conf.Value, type, CultureInfo.InvariantCulture);
                // A member without validator attributes accepts any value, since All over no
                // attributes is true.
                if (!member.GetCustomAttributes<ValidatorAttribute>().All(a => a.Validator.Validate(value)))
                {
                    return false;
                }
                values.Add((member, value));
            }
            // Entries are written in XML order, so a name given twice ends with its last value.
            foreach (var item in values)
            {
                if (item.Member is FieldInfo field)
                {
                    field.SetValue(_target, item.Value);
                }
                else
                {
                    ((PropertyInfo)item.Member).SetValue(_target, item.Value);
                }
            }
            return true;
        }
    }
}
