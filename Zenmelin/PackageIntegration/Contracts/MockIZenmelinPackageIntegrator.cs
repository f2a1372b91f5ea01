using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Zenmelin.PackageIntegration.Contracts
{
    /// <summary>
    /// Implements the integrator only through console output: applying a package prints both paths
    /// and a row of dots, and ignores the timeout and trace sources. Status queries always throw.
    /// </summary>
    public class MockIZenmelinPackageIntegrator : IZenmelinPackageIntegrator
    {
        public void ApplyPackage( string pathToZenmelin, string pathToPackageFile, int timeOutSeconds, IDictionary<string, TraceSource> traceSources )
        {
            Console.WriteLine( "IZenmelinPackageIntegrator.ApplyPackage started" );
            Console.WriteLine( $"pathToZenmelin:{pathToZenmelin}" );
            Console.WriteLine( $"pathToPackageFile:{pathToPackageFile}" );
            Console.WriteLine();
            // Ten dots at 500 ms each block the calling thread for about five seconds.
            for ( var i = 0; i < 10; i++ )
            {
                Console.Write( "." );
                System.Threading.Thread.Sleep( 500 );
            }

            Console.WriteLine( "IZenmelinPackageIntegrator.ApplyPackage finished" );
        }

        public string GetZenmelinStatus( string pathToZenmelin, IDictionary<string, TraceSource> traceSources )
        {
            // Callers get NotSupportedException instead of a status string.
            throw new NotSupportedException();
        }
    }
}
