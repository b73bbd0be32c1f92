/*
 * Checks that the Training component keeps its local, remote and managed configuration sections
 * apart. Each is saved and read back on its own, while the default section and the other
 * configuration are read as shipped rather than from saved values.
 */
using System;
using System.IO;

using BrariVan.Core.Configuration;
using Xunit;

namespace BrariVan.Business.Training.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void SavedSectionsAreReadBackAndTheDefaultComesFromTheEmbeddedFile()
        {
            // The path is taken before any save, so the last assertion can check that the remote
            // save wrote into this file.
            String copy = TestEnvironment.ConfigurationPath;
            ConfigurationSection local = Training.Configuration;
            local["Greeting"] = "local";
            Training.SaveConfiguration(local);
            ConfigurationSection remote = Training.RemoteConfiguration;
            remote["Greeting"] = "remote";
            Training.SaveRemoteConfiguration(remote);
            ConfigurationSection managed = Training.Configuration;
            managed["Farewell"] = "managed";
            Training.ConfigurationManager.SaveConfiguration(managed);

            Assert.Equal("local", Training.Configuration["Greeting"]);
            Assert.Equal("managed", Training.Configuration["Farewell"]);
            Assert.Equal("remote", Training.RemoteConfiguration["Greeting"]);
            // Greeting was saved both locally and remotely, yet the default section must still
            // lack it.
            Assert.Null(Training.ConfigurationDefault["Greeting"]);
            Assert.Equal("tests", Training.ConfigurationManager.OtherConfiguration["Listener"]);
            Assert.Contains("remote", File.ReadAllText(copy));
        }
    }
}
