using System;
using System.IO;

namespace Components.Tests
{
    internal static class RepositoryPath
    {
        /// <summary>
        /// A path under the repository, with the build configuration that these tests were built in.
        /// </summary>
        public static string Of(string project, string targetFramework, string file)
        {
            var output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            return Path.GetFullPath(Path.Combine(output.FullName, "..", "..", "..", "..", project, "bin", output.Parent.Name, targetFramework, file));
        }
    }
}
