/*
 * Checks ConfigurationHelper against the app settings and connection strings of the test domain's
 * configuration: typed reads, defaults, errors for blank or missing keys, concurrent first lookups
 * and the Epm switch. Tests that need an empty cache or another configuration file run a static
 * callback in a new AppDomain through RunInNewDomain. That helper hands back the domain data
 * stored under the same string as the domain's name, then unloads the domain.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using SymeLor.Lorrevex.FederatedAuthentication.CrossCutting;
using Xunit;

namespace Components.Tests.CrossCutting
{
    public class ConfigurationHelperTests
    {
        [Fact]
        public void ReadsTypedAppSettingsAndConnectionStrings()
        {
            Assert.Equal(3, ConfigurationHelper.GetAppSettingsValue<int>("RetryCount"));
            Assert.True(ConfigurationHelper.GetAppSettingsValue("Verbose", false));
            Assert.Equal("hello", ConfigurationHelper.GetAppSettingsString("Greeting"));
            Assert.Equal("Server=epm;Database=Epm", ConfigurationHelper.GetConnectionString("EpmConnection"));
            // Both sides go through GetFullPath, so a relative folder matches once resolved
            // against the current directory.
            Assert.Equal(Path.GetFullPath("temp-folder"), Path.GetFullPath(ConfigurationHelper.TempFolder));
            Assert.True(Directory.Exists(ConfigurationHelper.TempFolder));
        }

        [Fact]
        public void EmptyOrMissingSettingsGiveTheDefaultOrThrow()
        {
            // A blank value counts as absent: the default comes back, and HasAppSettingsValue is
            // false.
            Assert.Equal("fallback", ConfigurationHelper.GetAppSettingsString("Blank", "fallback"));
            Assert.Equal(5, ConfigurationHelper.GetAppSettingsValue("Missing", 5));
            Assert.False(ConfigurationHelper.HasAppSettingsValue("Blank"));
            Assert.Equal("App settings with key 'Missing' doesn't exists.",
                Assert.Throws<Exception>(() => ConfigurationHelper.GetAppSettingsValue<int>("Missing")).Message);
            Assert.Throws<Exception>(() => ConfigurationHelper.GetAppSettingsString("Blank"));
            // A value that is not a number surfaces as FormatException, not as the helper's own
            // Exception.
            Assert.Throws<FormatException>(() => ConfigurationHelper.GetAppSettingsValue<int>("Greeting"));
            Assert.False(ConfigurationHelper.HasConnectionString("Missing"));
            Assert.Equal("Connection string 'Missing' doesn't exists.",
                Assert.Throws<Exception>(() => ConfigurationHelper.GetConnectionString("Missing")).Message);
            // An empty key is rejected with ArgumentNullException rather than treated as missing.
            Assert.Throws<ArgumentNullException>(() => ConfigurationHelper.GetAppSettingsString(""));
        }

        [Fact]
        public void ThreadsLookingUpTheSameNewSettingAtOnceAllGetIt()
        {
            // Each round starts from an empty cache in a domain of its own.
            for (var round = 0; round < 3; round++)
            {
                // The new domain gets the current setup, so it reads the same configuration file;
                // null means no thread stored an error.
                Assert.Null(RunInNewDomain(AppDomain.CurrentDomain.SetupInformation, LookUpSharedSettingsAtOnce, "error"));
            }
        }

        private static void LookUpSharedSettingsAtOnce()
        {
            // The gate holds all 8 threads so they reach the lookups together; the 50 ms sleep
            // before Set gives them time to start, without guaranteeing it.
            var start = new ManualResetEventSlim();
            var threads = Enumerable.Range(0, 8).Select(i => new Thread(() =>
            {
                start.Wait();
                try
                {
                    Assert.Equal("shared", ConfigurationHelper.GetAppSettingsString("Shared"));
                    Assert.Equal("Server=shared", ConfigurationHelper.GetConnectionString("Shared"));
                }
                catch (Exception ex)
                {
                    // A failed assertion on a worker thread would not fail the test, so its
                    // message goes into domain data for RunInNewDomain to read back.
                    AppDomain.CurrentDomain.SetData("error", ex.Message);
                }
            })).ToList();
            threads.ForEach(thread => thread.Start());
            Thread.Sleep(50);
            start.Set();
            // Joining before returning ensures any error is stored before GetData reads it.
            threads.ForEach(thread => thread.Join());
        }

        [Fact]
        public void EpmConnectionIsGivenOnlyWhenEnabled()
        {
            Assert.False(ConfigurationHelper.EpmConnectionEnabled);
            // The string is readable while the switch is off; only GetEpmConnectionString checks
            // it.
            Assert.Equal("Server=epm;Database=Epm", ConfigurationHelper.EpmConnectionString);
            Assert.Equal("Epm connection is not enabled",
                Assert.Throws<Exception>(() => ConfigurationHelper.GetEpmConnectionString()).Message);

            var config = Path.Combine(Path.GetTempPath(), "epm-enabled.config");
            File.WriteAllText(config, "<configuration><appSettings><add key=\"EpmConnectionEnabled\" value=\"true\" /></appSettings>"
                + "<connectionStrings><add name=\"EpmConnection\" connectionString=\"Server=epm2\" /></connectionStrings></configuration>");
            // Keeps the base directory so the test assemblies load, but uses the written file as
            // configuration, enabling Epm with a different connection string.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            Assert.Equal("Server=epm2", RunInNewDomain(setup, ReadEpmConnectionString, "epm"));
        }

        /// <summary>
        /// Runs the callback in a new domain, with a cache of its own, and gives back the data it set
        /// under the name.
        /// </summary>
        private static object RunInNewDomain(AppDomainSetup setup, CrossAppDomainDelegate callback, string name)
        {
            var domain = AppDomain.CreateDomain(name, null, setup);
            try
            {
                domain.DoCallBack(callback);
                return domain.GetData(name);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void ReadEpmConnectionString()
        {
            AppDomain.CurrentDomain.SetData("epm", ConfigurationHelper.GetEpmConnectionString());
        }
    }
}
