/*
 * Builds one CalculationResult with a universe, one target group, one fact and two items,
 * round-trips it through XmlSerializer and checks every part. The first item carries nested fact
 * values with nulls at both levels; the second carries none. A second test renames or leaves out
 * elements and checks that the German error names the element that was expected.
 */
using System.Collections.Generic;
using System.Linq;
using PELRINEX.DDC.VSC.Contracts.Model;
using Xunit;

namespace Components.Tests.VscContracts
{
    public class CalculationResultTests
    {
        private static CalculationResult CreateResult()
        {
            // The fact's ID of 1 matches the inner key 1 in the values below.
            var result = new CalculationResult
            {
                AnalysisType = AnalysisType.Cumulation,
                Reference = "ref-1",
                Definition = "definition",
                Protocol = "protocol",
                Universe = new TargetGroup("age>=3", "Everyone"),
                TargetGroups = new[] { new TargetGroup("age>=14", "Adults") },
                Facts = new[] { new FactDefinition { ID = 1, FactType = FactType.MarketShare, LongName = "Reach" } }
            };
            // ValuesFactDefinition is filled through its indexer, not assigned, so a new
            // CalculationResultItem must already hold the dictionary.
            result.Items.Add(new CalculationResultItem
            {
                Broadcast = BroadcastListTests.Item<Broadcast>("News", 11),
                ValuesFactDefinition = { ["Adults"] = new Dictionary<int, double?> { [1] = 0.25, [2] = null }, ["Kids"] = null }
            });
            // This item has no values, so after reading it must have an empty dictionary, not a
            // null one.
            result.Items.Add(new CalculationResultItem { Broadcast = BroadcastListTests.Item<Advertising>("Spot", 12) });
            return result;
        }

        [Fact]
        public void ResultRoundTripsWithUniverseTargetGroupsFactsAndValues()
        {
            var read = Xml.Read<CalculationResult>(Xml.Write(CreateResult()));

            Assert.Equal(AnalysisType.Cumulation, read.AnalysisType);
            Assert.Equal(new[] { "ref-1", "definition", "protocol" }, new[] { read.Reference, read.Definition, read.Protocol });
            Assert.Equal("age>=3", read.Universe.Filter);
            Assert.Equal("Adults", read.TargetGroups.Single().Name);
            Assert.Equal(FactType.MarketShare, read.Facts.Single().FactType);
            Assert.Equal(2, read.Items.Count);
            var values = read.Items[0].ValuesFactDefinition;
            // Lookup by "Adults" then by fact id 1 gives 0.25, the value stored under that pair.
            Assert.Equal(0.25, values["Adults"][1]);
            Assert.Null(values["Adults"][2]);
            Assert.Null(values["Kids"]);
            // The item's broadcast keeps its Broadcast subtype and program id 11, as in the list
            // tests.
            Assert.Equal(11, ((Broadcast)read.Items[0].Broadcast).ProgramId);
            Assert.IsType<Advertising>(read.Items[1].Broadcast);
            Assert.Empty(read.Items[1].ValuesFactDefinition);
        }

        [Fact]
        public void MissingElementsNameTheElement()
        {
            var xml = Xml.Write(CreateResult());

            // Replacing the name in both start and end tags leaves well-formed XML that lacks
            // FactDefinitionValues, so reading names it as missing.
            Assert.Equal("Erwartetes Element 'FactDefinitionValues' nicht gefunden",
                Xml.ReadError<CalculationResult>(xml.Replace("FactDefinitionValues", "Other")));
            // With only Reference present, AnalysisType is the element the reader reports as
            // missing.
            Assert.Equal("Erwartetes Element 'AnalysisType' nicht gefunden",
                Xml.ReadError<CalculationResult>("<CalculationResult><Reference>r</Reference></CalculationResult>"));
        }
    }
}
