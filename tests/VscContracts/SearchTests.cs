/*
 * Checks BroadcastSearch, which collects criteria and groups them by key. A search of five
 * criteria is round-tripped through XmlSerializer and checked for its descriptions, negation,
 * weekday text and Contains and Remove. Other tests check that a criterion stored under another
 * key, a missing AllCriteria element and a null criterion are rejected. They also check the
 * descriptions of criteria passed through DataContractTests.RoundTrip, and the interval rules and
 * weekday text of single criteria.
 */
using System;
using System.Linq;
using Components.Tests.MediaContracts;
using PELRINEX.DDC.VSC.Contracts.Model.Search;
using Xunit;

namespace Components.Tests.VscContracts
{
    public class SearchTests
    {
        /// <summary>
        /// Expected texts are built with ToShortDateString from this value, so they follow the
        /// current culture just as the criteria do.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2024, 3, 1);

        [Fact]
        public void SearchGroupsCriteriaByKeyAndRoundTrips()
        {
            var search = new BroadcastSearch();
            search.Add(new TitleCriterion { Mask = "News*" });
            search.Add(new FromDateCriterion { Start = Start, SelectedWeekDays = WeekDays.Monday | WeekDays.Sunday });
            search.Add(new StationCriterion { Station = BroadcastListTests.Station, Negated = true });
            search.Add(new TimeSegmentCriterion { Start = TimeSpan.FromHours(20), End = TimeSpan.FromHours(22), Interval = TimeSpan.FromMinutes(15) });
            search.Add(new AbsoluteDateCriterion { Start = Start, End = Start.AddDays(6) });

            var read = Xml.Read<BroadcastSearch>(Xml.Write(search));

            // Both date criteria share the Date key, so they stand together.
            Assert.Equal(new[]
            {
                "News*",
                "von Datum " + Start.ToShortDateString(),
                Start.ToShortDateString() + " - " + Start.AddDays(6).ToShortDateString(),
                "7 - Channel 7",
                "20:00:00 - 22:00:00 [00:15:00]"
            }, read.AllCriteria.Select(c => c.ToString()).ToArray());
            // The station criterion keeps its Negated flag after reading.
            Assert.True(read.AllCriteria.OfType<StationCriterion>().Single().Negated);
            // Monday and Sunday flags become "Monday;Sunday", with the days in week order.
            Assert.Equal("Monday;Sunday", read.AllCriteria.OfType<FromDateCriterion>().Single().GetSelectedDaysAsString());
            Assert.True(read.Contains(read.AllCriteria.First()));
            // Remove finds the read criterion and reports success with true.
            Assert.True(read.Remove(read.AllCriteria.First()));
        }

        [Fact]
        public void CriterionUnderAnotherKeyOrMissingCriteriaAreRejected()
        {
            var search = new BroadcastSearch();
            search.Add(new TitleCriterion { Mask = "News*" });
            var xml = Xml.Write(search);

            // Each criterion is stored as escaped XML text that includes its key; changing Title
            // to Station there makes the stored key disagree with its group.
            Assert.Equal("Abweichender Schlüssel in der XML-Datei",
                Xml.ReadError<BroadcastSearch>(xml.Replace("&lt;Key&gt;Title&lt;", "&lt;Key&gt;Station&lt;")));
            Assert.Equal("Erwartetes Element 'AllCriteria' nicht gefunden", Xml.ReadError<BroadcastSearch>("<BroadcastSearch />"));
            // Add refuses null.
            Assert.Throws<ArgumentNullException>(() => search.Add(null));
        }

        [Fact]
        public void CriteriaReadThroughTheirDataContractKeepTheirDescriptions()
        {
            var date = DataContractTests.RoundTrip(new DynamicDateCriterion { Start = Start, End = Start.AddDays(6) });
            var text = DataContractTests.RoundTrip(new DynamicTextCriterion { Mask = "Sport*" });
            var encoding = DataContractTests.RoundTrip(new EncodingCriterion { TAVon = 5, PGVon = 12, BNVon = 3, TABis = 9, PGBis = 12, BNBis = 7, Negated = true });

            Assert.Equal(Start.ToShortDateString() + " - " + Start.AddDays(6).ToShortDateString(), date.ToString());
            Assert.Equal("Sport*", text.ToString());
            // Negation adds "Not", and each part is two digits: TAVon 5, PGVon 12, a field left at
            // 00, then BNVon 3, followed by the same for the end values 9, 12, 00 and 7.
            Assert.Equal("Not 05 12 00 03 - 09 12 00 07", encoding.ToString());
        }

        [Fact]
        public void TimeSegmentIntervalMustStayWithinADayAndCannotBeNegated()
        {
            // 86399 seconds, one second short of a day, is the largest accepted interval.
            var criterion = new TimeSegmentCriterion { Start = TimeSpan.FromHours(6), End = TimeSpan.FromHours(9), IntervalSeconds = 24 * 60 * 60 - 1 };

            // A full day is rejected; the message starts with its template, placeholders unfilled.
            var error = Assert.Throws<ArgumentOutOfRangeException>(() => criterion.IntervalSeconds = 24 * 60 * 60);
            Assert.StartsWith("Der eingegebene Zeitraum darf {0} bis {1} Tage umfassen.", error.Message);
            Assert.Throws<ArgumentOutOfRangeException>(() => criterion.Interval = TimeSpan.FromSeconds(-1));
            // This criterion cannot be negated at all.
            Assert.Throws<NotSupportedException>(() => criterion.Negated = true);
            criterion.IntervalSeconds = 0;
            // With interval 0, the bracketed interval seen in the round-trip test is left out.
            Assert.Equal("06:00:00 - 09:00:00", criterion.ToString());
        }

        [Fact]
        public void WeekDayTextListsTheSelectedDaysInOrder()
        {
            // AllDays lists all seven days, Monday to Sunday, joined by semicolons.
            Assert.Equal("Monday;Tuesday;Wednesday;Thursday;Friday;Saturday;Sunday",
                new AbsoluteDateCriterion { SelectedWeekDays = WeekDays.AllDays }.GetSelectedDaysAsString());
            // With no flag set, a fixed text replaces the day list.
            Assert.Equal("No day is selected", new AbsoluteDateCriterion().GetSelectedDaysAsString());
        }
    }
}
