/*
 * Holds a package's name and description as settable properties, without validation.
 */
using System;

namespace Zenmelin.PackageCreationAndDeployment.Contracts
{
	public class PackageInfo
	{
		public String Name { get; set; }
		public String Description { get; set; }
	}
}
