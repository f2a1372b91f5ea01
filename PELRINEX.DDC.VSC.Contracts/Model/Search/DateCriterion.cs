using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model.Search
{
    /// <summary>
    /// Abstract base class for date criterion.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    public abstract class DateCriterion : BaseCriterion
    {
        #region Properties

        /// <summary>
        /// Gets the date kind of the search criterion.
        /// </summary>
        /// <value>The date kind.</value>
        public abstract DateCriterionKind DateKind { get; }

        /// <summary>
        /// Gets or sets the selected week days.
        /// </summary>
        /// <value>The selected week days.</value>
        [DataMember(IsRequired = true)]
        public WeekDays SelectedWeekDays { get; set; }

        /// <summary>
        /// Gets the type of the search criterion.
        /// </summary>
        /// <value>The kind.</value>
        public override SearchCriterionKind Kind
        {
            // Every date subtype shares the Date key and therefore one criterion list.
            get { return SearchCriterionKind.Date; }
        }

        /// <summary>
        /// Gets the selected days as string.
        /// </summary>
        /// <returns>
        /// Semicolon separated days of week.
        /// </returns>
        public string GetSelectedDaysAsString()
        {
            var strings = new List<string>();
            // Each flag is tested separately, so combined WeekDays values list every day they
            // contain in Monday-to-Sunday order.
            if (SelectedWeekDays.HasFlag(WeekDays.Monday))
            {
                strings.Add("Monday");
            }

            if (SelectedWeekDays.HasFlag(WeekDays.Tuesday))
            {
                strings.Add("Tuesday");
            }

            if (SelectedWeekDays.HasFlag(WeekDays.Wednesday))
            {
                strings.Add("Wednesday");
            }

            if (SelectedWeekDays.HasFlag(WeekDays.Thursday))
            {
                strings.Add("Thursday");
            }

            if (SelectedWeekDays.HasFlag(WeekDays.Friday))
            {
                strings.Add("Friday");
            }

            if (SelectedWeekDays.HasFlag(WeekDays.Saturday))
            {
                strings.Add("Saturday");
            }

            if (SelectedWeekDays.HasFlag(WeekDays.Sunday))
            {
                strings.Add("Sunday");
            }

            // An empty selection returns a fixed text instead of an empty string.
            if (strings.Any())
            {
                return string.Join(";", strings);
            }

            return "No day is selected";
        }

        #endregion
    }
}
