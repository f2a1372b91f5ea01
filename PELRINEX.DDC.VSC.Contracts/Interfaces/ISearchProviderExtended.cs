/*
 * Extends the search contract for in-process callers. Factories build searches and criteria from
 * kind enums. Validity queries list the characteristics, values, criterion kinds and stations that
 * a search kind or characteristic allows. Update methods change broadcasts, characteristics and
 * stations. Each generic factory constrains T to the type its non-generic twin returns, and
 * Execute with a callback adds progress reporting to the inherited Execute.
 */
using System.Collections.Generic;

using PELRINEX.DDC.VSC.Contracts.Model;
using PELRINEX.DDC.VSC.Contracts.Model.Search;

namespace PELRINEX.DDC.VSC.Contracts.Interfaces
{
	public interface ISearchProviderExtended: ISearchProvider
	{
		SearchBase CreateSearch(SearchKind kind);
		
		/// <summary>
		/// Generic form of CreateSearch: because T must derive from SearchBase, the caller receives
		/// the concrete search type directly.
		/// </summary>
		T CreateSearch<T>(SearchKind kind) where T: SearchBase;
		
		DynamicCriterion CreateCriterion(BroadcastCharacteristic characteristic);
		
		T CreateCriterion<T>(BroadcastCharacteristic characteristic) where T: DynamicCriterion;
		
		DateCriterion CreateCriterion(DateCriterionKind kind);
		
		T CreateCriterion<T>(DateCriterionKind kind) where T: DateCriterion;
		
		BaseCriterion  CreateCriterion(SearchCriterionKind kind);

		T CreateCriterion<T>(SearchCriterionKind kind) where T: BaseCriterion;
		
		/// <summary>
		/// Executes a search query with <see cref="SearchBase"/> and transmits the resulting data into a <see cref="BroadcastList"/>.
		/// </summary>
		/// <param name="search">An initialised <see cref="SearchBase"/>.</param>
		/// <param name="progressCallback">A <see cref="IProgressCallback"/> to report the search progress.</param>
		BroadcastList Execute(SearchBase search, IProgressCallback progressCallback);
				
		IList<BroadcastCharacteristic> GetValidCharacteristics(SearchKind kind);
		
		IList<CharacteristicValue> GetValidCharacteristicValues(BroadcastCharacteristic characteristic);
		
		IList<SearchCriterionKind> GetValidCriteriaKinds(SearchKind kind);
		
		IList<Station> GetValidStations(SearchKind kind);
		
		bool IsCategorical(BroadcastCharacteristic characteristic);
		
		bool IsValidSearchKind(SearchKind kind);

        DynamicCriterion CreateDynamicCriterion(BroadcastCharacteristic characteristic);

        bool UpdateBroadcast(Broadcast broadcast);

        /// <summary>
        /// Characteristic and station are passed by ref, so an implementation can replace the
        /// caller's reference as well as report a bool.
        /// </summary>
        bool UpdateCharacteristic(ref BroadcastCharacteristic characteristic);

        bool UpdateStation(ref Station station);
	}
}
