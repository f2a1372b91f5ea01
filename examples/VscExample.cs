using System;
using System.IO;
using System.Xml.Serialization;
using PELRINEX.DDC.VSC.Contracts.Model;
using PELRINEX.DDC.VSC.Contracts.Model.Search;

namespace Examples
{
    /// <summary>
    /// PELRINEX.DDC.VSC.Contracts: writes a broadcast search and a broadcast list as XML, reads them back and prints them.
    /// </summary>
    internal static class VscExample
    {
        public static void Run()
        {
            var station = new Station { Id = 7, Name = "Channel 7" };
            var search = new BroadcastSearch();
            search.Add(new TitleCriterion { Mask = "News*" });
            search.Add(new StationCriterion { Station = station });
            search.Add(new FromDateCriterion { Start = new DateTime(2024, 3, 1), SelectedWeekDays = WeekDays.Monday | WeekDays.Friday });
            search.Add(new TimeSegmentCriterion { Start = TimeSpan.FromHours(20), End = TimeSpan.FromHours(22), Interval = TimeSpan.FromMinutes(30) });

            var list = new BroadcastList { Name = "Evening" };
            var date = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);
            list.Add(new Broadcast { Date = date, Station = station, StartTime = TimeSpan.FromHours(20), Duration = TimeSpan.FromMinutes(15), Title = "News", ProgramId = 11 });
            list.Add(new TimeSegment { Date = date, Station = station, StartTime = TimeSpan.FromHours(21), Duration = TimeSpan.FromHours(1), Title = "Prime time" });
            list.Add(new Advertising { Date = date, Station = station, StartTime = TimeSpan.FromHours(20.25), Duration = TimeSpan.FromSeconds(30), Title = "Spot", ProgramId = 12 });

            var readSearch = RoundTrip(search);
            Console.WriteLine("Criteria:");
            foreach (var criterion in readSearch.AllCriteria)
            {
                var days = criterion is DateCriterion dateCriterion ? " (" + dateCriterion.GetSelectedDaysAsString() + ")" : "";
                Console.WriteLine($"  {criterion.Kind}: {criterion}{days}");
            }

            var readList = RoundTrip(list);
            Console.WriteLine($"Broadcast list {readList.Name}:");
            foreach (var item in readList)
            {
                var programId = item is Broadcast broadcast ? $" program {broadcast.ProgramId}" : "";
                Console.WriteLine($"  {item.GetType().Name}: {item.Title} on {item.Station} at {item.StartTime} for {item.Duration}{programId}");
            }
        }

        private static T RoundTrip<T>(T value)
        {
            var serializer = new XmlSerializer(typeof(T));
            var writer = new StringWriter();
            serializer.Serialize(writer, value);
            Console.WriteLine(writer);
            return (T)serializer.Deserialize(new StringReader(writer.ToString()));
        }
    }
}
