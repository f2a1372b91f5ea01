/*
 * Declares two calls on a Zenmelin path: applying a package file within a timeout in seconds, and
 * reading a status string, both with named trace sources.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Zenmelin.PackageIntegration.Contracts
{
    public interface IZenmelinPackageIntegrator
    {
        void ApplyPackage( string pathToZenmelin, string pathToPackageFile, int timeOutSeconds,
            IDictionary<string, TraceSource> traceSources );

        string GetZenmelinStatus( string pathToZenmelin, IDictionary<string, TraceSource> traceSources );
    }
}
