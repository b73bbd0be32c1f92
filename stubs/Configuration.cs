// Stand-in for the framework that the Training component runs on: the global configuration,
// one XML file whose path comes from the BRARIVAN_CONFIGURATION environment variable, else
// BrariVan.config in the program's folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Core.Configuration
{
    /// <summary>
    /// One section's settings, read and written by name.
    /// </summary>
    public class ConfigurationSection
    {
        internal ConfigurationSection(XElement element)
        {
            foreach (XElement setting in element.Elements("setting"))
            {
                _settings[(String)setting.Attribute("name")] = (String)setting.Attribute("value");
            }
        }

        /// <summary>
        /// Gets or sets a setting; a setting that is not there reads as null.
        /// </summary>
        public String this[String name]
        {
            get
            {
                String value;
                _settings.TryGetValue(name, out value);
                return value;
            }
            set
            {
                _settings[name] = value;
            }
        }

        internal XElement ToElement(String elementName)
        {
            XElement element = new XElement(elementName);
            foreach (KeyValuePair<String, String> setting in _settings)
            {
                element.Add(new XElement("setting", new XAttribute("name", setting.Key), new XAttribute("value", setting.Value)));
            }
            return element;
        }

        private readonly Dictionary<String, String> _settings = new Dictionary<String, String>();
    }

    /// <summary>
    /// Reads and writes the sections of a component in the global configuration.
    /// </summary>
    public static class RampComponentConfiguration
    {
        /// <summary>
        /// The environment variable that gives the path of the global configuration file.
        /// </summary>
        public const String PathVariable = "BRARIVAN_CONFIGURATION";

        /// <summary>
        /// The name of the global configuration file, and of the resource that holds a component's defaults.
        /// </summary>
        public const String FileName = "BrariVan.config";

        /// <summary>
        /// Gets a component's configuration.
        /// </summary>
        public static ConfigurationSection GetComponentConfiguration(String componentName)
        {
            return new ConfigurationSection(GetComponentElement(componentName, "configuration"));
        }

        /// <summary>
        /// Gets a component's remote configuration.
        /// </summary>
        public static ConfigurationSection GetComponentRemoteConfiguration(String componentName)
        {
            return new ConfigurationSection(GetComponentElement(componentName, "remoteConfiguration"));
        }

        /// <summary>
        /// Gets a component's configuration from the file embedded in the assembly of the component's name.
        /// </summary>
        public static ConfigurationSection GetComponentConfigurationDefault(String componentName)
        {
            using (Stream stream = Assembly.Load(componentName).GetManifestResourceStream(FileName))
            {
                return new ConfigurationSection(GetComponentElement(XDocument.Load(stream), componentName, "configuration"));
            }
        }

        /// <summary>
        /// Saves a component's configuration.
        /// </summary>
        public static void SaveComponentConfiguration(String componentName, ConfigurationSection section)
        {
            Save(componentName, "configuration", section);
        }

        /// <summary>
        /// Saves a component's remote configuration.
        /// </summary>
        public static void SaveComponentRemoteConfiguration(String componentName, ConfigurationSection section)
        {
            Save(componentName, "remoteConfiguration", section);
        }

        internal static XElement GetComponentElement(String componentName, String elementName)
        {
            return GetComponentElement(XDocument.Load(GetPath()), componentName, elementName);
        }

        private static XElement GetComponentElement(XDocument document, String componentName, String elementName)
        {
            XElement component = document.Root.Elements("component").First(e => (String)e.Attribute("name") == componentName);
            return component.Element(elementName);
        }

        private static void Save(String componentName, String elementName, ConfigurationSection section)
        {
            XDocument document = XDocument.Load(GetPath());
            GetComponentElement(document, componentName, elementName).ReplaceWith(section.ToElement(elementName));
            document.Save(GetPath());
        }

        private static String GetPath()
        {
            String path = Environment.GetEnvironmentVariable(PathVariable);
            return String.IsNullOrEmpty(path) ? Path.Combine(AppContext.BaseDirectory, FileName) : path;
        }
    }

    /// <summary>
    /// The classes that a component is deployed with.
    /// </summary>
    public class ComponentDeploymentSpec
    {
        /// <summary>
        /// Reads the deployment entry of a component.
        /// </summary>
        public ComponentDeploymentSpec(String componentName)
        {
            XElement deployment = RampComponentConfiguration.GetComponentElement(componentName, "deployment");
            ImplementationClass = (String)deployment.Attribute("implementationClass");
            ObserverClass = (String)deployment.Attribute("observerClass");
        }

        /// <summary>The class that implements the component, as "Namespace.Class, Assembly".</summary>
        public readonly String ImplementationClass;

        /// <summary>The class that observes the component's operations, if any.</summary>
        public readonly String ObserverClass;
    }

    /// <summary>
    /// A component's other settings, read by name.
    /// </summary>
    public class OtherComponentConfiguration
    {
        /// <summary>
        /// Reads the other settings of a component.
        /// </summary>
        protected OtherComponentConfiguration(String componentName)
        {
            _section = new ConfigurationSection(RampComponentConfiguration.GetComponentElement(componentName, "otherConfiguration"));
        }

        /// <summary>
        /// Gets a setting; one that is not there reads as null.
        /// </summary>
        public String this[String name]
        {
            get { return _section[name]; }
        }

        private readonly ConfigurationSection _section;
    }

    /// <summary>
    /// Codes of configuration errors.
    /// </summary>
    [Serializable]
    public class ConfigurationErrorCode : ErrorCode
    {
        /// <summary>
        /// The configuration does not give what a component needs to start.
        /// </summary>
        public static readonly ConfigurationErrorCode ConfigurationBoostrapError = new ConfigurationErrorCode("ConfigurationBoostrapError");

        private ConfigurationErrorCode(String name) : base(name) { }
    }

    /// <summary>
    /// A configuration error.
    /// </summary>
    [Serializable]
    public class ConfigurationException : BaseException
    {
        /// <summary>
        /// Initializes a new instance with a code and the parameters that describe the error.
        /// </summary>
        public ConfigurationException(ConfigurationErrorCode code, params Object[] parameters) : base(code, parameters) { }
    }
}
