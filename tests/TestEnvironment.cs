using System;
using System.IO;
using System.Xml.Linq;

using BrariVan.Core.Configuration;
using Xunit;

// The tests share one configuration copy and one factory, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrariVan.Business.Training.Tests
{
    /// <summary>
    /// Points the global configuration at a copy of the shipped file in a temporary folder.
    /// </summary>
    public static class TestEnvironment
    {
        static TestEnvironment()
        {
            Folder = Path.Combine(Path.GetTempPath(), "training-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            ConfigurationPath = Path.Combine(Folder, RampComponentConfiguration.FileName);
            XDocument configuration = XDocument.Load(Path.Combine(AppContext.BaseDirectory, RampComponentConfiguration.FileName));
            XElement component = configuration.Root.Element("component");
            component.Element("otherConfiguration").Add(new XElement("setting", new XAttribute("name", "Listener"), new XAttribute("value", "tests")));
            configuration.Save(ConfigurationPath);
            Environment.SetEnvironmentVariable(RampComponentConfiguration.PathVariable, ConfigurationPath);
        }

        /// <summary>
        /// The temporary folder of this test run.
        /// </summary>
        public static readonly String Folder;

        /// <summary>
        /// The configuration copy that the tests read and write.
        /// </summary>
        public static readonly String ConfigurationPath;
    }
}
