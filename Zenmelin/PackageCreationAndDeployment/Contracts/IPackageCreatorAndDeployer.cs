using System.Collections.Generic;
using System.IO;

namespace Zenmelin.PackageCreationAndDeployment.Contracts
{
	public interface IPackageCreatorAndDeployer
	{
		/// <summary>
		/// Takes any number of identifiers, including none.
		/// </summary>
		PackageInfo CreatePackage( params string[] cpsEventIdentificators );

		PackageInfo GetPackageInfo( string packageName );

		ICollection<PackageInfo> GetPackages();

		// apply package data to staging db
		void ApplyToStagingDb( string packageName );

		void DiscardPackage( string packageName );

		// cleanup staging db
		bool RollbackStagingDb();

		// deployment
		Stream DeployPackage( string packageName );

		// promote staging db to live db , this method expected to be called after successful deployment
		bool PromoteStagingDb();

		void CleanUpWorkspace();
	}
}
