/*
 * Builds broadcast lists that mix Broadcast, TimeSegment and Advertising items and round-trips
 * them through XmlSerializer. The tests check that each item comes back as its own subtype with
 * its fields intact. They also read a list through an XmlReader whose text has whitespace after
 * each ProgramId, and check the German error messages for an unknown type and a missing element.
 * The Station, Date and Item members are shared with the calculation and search tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using PELRINEX.DDC.VSC.Contracts.Model;
using Xunit;

namespace Components.Tests.VscContracts
{
    public class BroadcastListTests
    {
        /// <summary>
        /// Shared fixture; other test classes compare read-back stations against this instance.
        /// </summary>
        internal static readonly Station Station = new Station { Id = 7, Name = "Channel 7" };
        internal static readonly DateTime Date = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Every item gets the same date, station, start at 20:00 and 15 minutes, so tests differ
        /// only in title, subtype and program id.
        /// </summary>
        internal static T Item<T>(string title, int programId = 0) where T : BroadcastBase, new()
        {
            var item = new T { Date = Date, Station = Station, StartTime = TimeSpan.FromHours(20), Duration = TimeSpan.FromMinutes(15), Title = title };
            // The program id is set only when the item passes this Broadcast test; Advertising is
            // later expected to carry 12, which only this branch can set.
            if (item is Broadcast broadcast)
            {
                broadcast.ProgramId = programId;
            }
            return item;
        }

        [Fact]
        public void BroadcastsTimeSegmentsAndAdvertisingRoundTrip()
        {
            var list = new BroadcastList { Name = "Evening" };
            list.Add(Item<Broadcast>("News", 11));
            list.Add(Item<TimeSegment>("Prime time"));
            list.Add(Item<Advertising>("Spot", 12));

            // Item never sets RateClass or BlockNumber, so their zeros are written; the text edits
            // inject 3 and 250 so that reading those two elements is actually tested.
            var xml = Xml.Write(list).Replace("<RateClass>0</RateClass>", "<RateClass>3</RateClass>")
                .Replace("<BlockNumber>0</BlockNumber>", "<BlockNumber>250</BlockNumber>");
            var read = Xml.Read<BroadcastList>(xml);

            Assert.Equal("Evening", read.Name);
            // The read list keeps both order and runtime subtype, which the serializer takes from
            // each item's Type attribute.
            Assert.Equal(new[] { typeof(Broadcast), typeof(TimeSegment), typeof(Advertising) }, read.Select(i => i.GetType()).ToArray());
            Assert.Equal(new[] { "News", "Prime time", "Spot" }, read.Select(i => i.Title).ToArray());
            // Equality here rests on Station comparing by Id, so a freshly read station equals the
            // fixture.
            Assert.All(read, i => Assert.Equal(Station, i.Station));
            Assert.All(read, i => Assert.Equal(Date, i.Date));
            Assert.All(read, i => Assert.Equal(TimeSpan.FromHours(20), i.StartTime));
            Assert.Equal(11, ((Broadcast)read[0]).ProgramId);
            var advertising = (Advertising)read[2];
            Assert.Equal(12, advertising.ProgramId);
            Assert.Equal(3, advertising.RateClass);
            Assert.Equal(250, advertising.BlockNumber);
            // StationName is not set by Item; it is expected to come from the item's Station,
            // giving "Channel 7".
            Assert.Equal("Channel 7", read[1].StationName);
            // A list with no items must still round-trip to an empty list rather than failing on
            // the missing entries.
            Assert.Empty(Xml.Read<BroadcastList>(Xml.Write(new BroadcastList { Name = "Empty" })));
        }

        [Fact]
        public void BroadcastsAreReadThroughAReaderThatReportsWhitespace()
        {
            var list = new BroadcastList { Name = "Evening" };
            list.Add(Item<Broadcast>("News", 11));
            list.Add(Item<Broadcast>("Sport", 12));

            // Only the end of each ProgramId is followed by a line break.
            var xml = Regex.Replace(Xml.Write(list), @">\s+<", "><").Replace("</ProgramId>", "</ProgramId>\r\n");
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                // Deserializing from an XmlReader, rather than the Xml helper's StringReader,
                // makes the reader report whitespace nodes.
                var read = (BroadcastList)new XmlSerializer(typeof(BroadcastList)).Deserialize(reader);
                // Both ids must survive; if the line break derailed reading, the second broadcast
                // would be lost or misread.
                Assert.Equal(new[] { 11, 12 }, read.Cast<Broadcast>().Select(i => i.ProgramId).ToArray());
            }
        }

        [Fact]
        public void UnknownTypesAndMissingElementsAreReported()
        {
            var list = new BroadcastList { Name = "Evening" };
            list.Add(Item<TimeSegment>("Prime time"));
            var xml = Xml.Write(list);

            // Renaming the Type attribute to a subtype the list does not know makes reading fail
            // with this message.
            Assert.Equal("Unbekannter Typ 'Movie'", Xml.ReadError<BroadcastList>(xml.Replace("Type=\"TimeSegment\"", "Type=\"Movie\"")));
            // A list without its Broadcasts element is rejected instead of being read as empty.
            Assert.Equal("Erwartetes Element 'Broadcasts' nicht gefunden",
                Xml.ReadError<BroadcastList>("<BroadcastList><Name>Evening</Name></BroadcastList>"));
            // Adding null is refused at once rather than failing later when the list is written.
            Assert.Throws<ArgumentNullException>(() => list.Add(null));
        }
    }
}
