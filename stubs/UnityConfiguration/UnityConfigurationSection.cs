// Stand-in for Unity's configuration section (Microsoft.Practices.Unity.Configuration, not served for Unity 5):
// reads <unity><container name="…"><register type="…" mapTo="…" name="…"><lifetime type="singleton" /></register>
// </container></unity>, types written assembly-qualified, and registers each entry of the named container.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Unity.Configuration
{
    public class UnityConfigurationSection : ConfigurationSection
    {
        private XElement _xml;

        internal IEnumerable<XElement> Registrations(string containerName)
        {
            return Children(_xml, "container").Where(c => (string)c.Attribute("name") == containerName)
                .SelectMany(c => Children(c, "register"));
        }

        internal static IEnumerable<XElement> Children(XElement element, string name)
        {
            return element.Elements().Where(e => e.Name.LocalName == name);
        }

        protected override void DeserializeSection(XmlReader reader)
        {
            _xml = XElement.Load(reader);
        }
    }

    public static class UnityConfigurationExtensions
    {
        /// <summary>
        /// Registers every entry of the named container; mapTo defaults to type, and a singleton lifetime makes
        /// the container share one instance.
        /// </summary>
        public static IUnityContainer LoadConfiguration(this IUnityContainer container, UnityConfigurationSection section, string containerName)
        {
            foreach (var register in section.Registrations(containerName))
            {
                var type = Type.GetType((string)register.Attribute("type"), true);
                var mapTo = Type.GetType((string)register.Attribute("mapTo") ?? type.AssemblyQualifiedName, true);
                var singleton = UnityConfigurationSection.Children(register, "lifetime").Any(l => (string)l.Attribute("type") == "singleton");
                container.RegisterType(type, mapTo, (string)register.Attribute("name"), singleton ? new ContainerControlledLifetimeManager() : null);
            }

            return container;
        }
    }
}
