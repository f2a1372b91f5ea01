using System;
using System.Collections.Generic;
using System.Diagnostics;
using Zenmelin.PackageIntegration.Contracts;

namespace Examples
{
    /// <summary>
    /// Zenmelin: applies the package named on the command line through the mock integrator.
    /// </summary>
    internal static class ZenmelinExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: Examples.exe zenmelin PATH_TO_ZENMELIN PACKAGE_FILE");
                return 1;
            }

            IZenmelinPackageIntegrator integrator = new MockIZenmelinPackageIntegrator();
            integrator.ApplyPackage(args[1], args[2], 60, new Dictionary<string, TraceSource>());
            return 0;
        }
    }
}
