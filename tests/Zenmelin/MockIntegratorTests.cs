/*
 * Captures what the mock package integrator writes to the console while applying a package, then
 * restores the console. The test compares the exact text and checks that asking for status is not
 * supported.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;
using Zenmelin.PackageIntegration.Contracts;

namespace Components.Tests.Zenmelin
{
    public class MockIntegratorTests
    {
        [Fact]
        public void ApplyPackagePrintsThePathsAndItsProgress()
        {
            IZenmelinPackageIntegrator integrator = new MockIZenmelinPackageIntegrator();
            var output = new StringWriter();
            // The original writer is kept so that the finally block restores it even if
            // ApplyPackage throws; otherwise later tests would write into this StringWriter.
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                integrator.ApplyPackage("/opt/zenmelin", "/tmp/package.zip", 60, new Dictionary<string, TraceSource>());
            }
            finally
            {
                Console.SetOut(console);
            }

            var nl = Environment.NewLine;
            // The expected text has a blank line after the package path and ten dots with no line
            // break before the finished line, so any change in the mock's output fails here.
            Assert.Equal("IZenmelinPackageIntegrator.ApplyPackage started" + nl + "pathToZenmelin:/opt/zenmelin" + nl
                + "pathToPackageFile:/tmp/package.zip" + nl + nl + ".........." + "IZenmelinPackageIntegrator.ApplyPackage finished" + nl,
                output.ToString());
            // The mock does not support status queries and throws NotSupportedException.
            Assert.Throws<NotSupportedException>(() => integrator.GetZenmelinStatus("/opt/zenmelin", null));
        }
    }
}
