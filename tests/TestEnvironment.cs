using System;
using System.IO;
using System.Xml.Linq;

using BrariVan.Core.BOM.Training;
using BrariVan.Core.Configuration;
using BrariVan.Core.DataAccess;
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
            component.Element("deployment").SetAttributeValue("observerClass", typeof(RecordingObserver).AssemblyQualifiedName);
            component.Element("otherConfiguration").Add(new XElement("setting", new XAttribute("name", "Listener"), new XAttribute("value", "tests")));
            configuration.Save(ConfigurationPath);
            Environment.SetEnvironmentVariable(RampComponentConfiguration.PathVariable, ConfigurationPath);
        }

        /// <summary>
        /// Opens a session on a new database made with the shipped schema.
        /// </summary>
        public static DBSession CreateDatabase()
        {
            DBSession session = new DBSession("Data Source=" + Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".db"));
            session.CreateCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Training.sql"))).ExecuteNonQuery();
            return session;
        }

        /// <summary>
        /// Persists a new course of a name through the component.
        /// </summary>
        public static TrainingCourse PersistCourse(Training training, DBSession session, String name)
        {
            TrainingCourse course = new TrainingCourse();
            course.Name = name;
            training.PersistTrainingCourse(session, course);
            return course;
        }

        private static readonly String Folder;

        /// <summary>
        /// The configuration copy that the tests read and write.
        /// </summary>
        public static readonly String ConfigurationPath;
    }
}
