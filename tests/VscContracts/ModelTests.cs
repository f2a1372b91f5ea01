/*
 * Checks the VSC model types directly. A StructureItem must round-trip through both XmlSerializer
 * and BinaryFormatter. Panels, stations, characteristic values and characteristics compare by
 * their keys and format themselves for display, and TargetGroup can be cloned.
 * CodebookCharacteristic instances are made by deserializing data-contract XML through the
 * Characteristic helper. Two VSC service interfaces must also yield contract descriptions with the
 * expected operations and known types.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel.Description;
using System.Xml;
using PELRINEX.DDC.VSC.Contracts.Interfaces;
using PELRINEX.DDC.VSC.Contracts.Model;
using PELRINEX.DDC.VSC.Contracts.Model.Codebook;
using PELRINEX.DDC.VSC.Contracts.Model.Search;
using Xunit;

namespace Components.Tests.VscContracts
{
    public class ModelTests
    {
        private static StructureItem CreateStructureItem()
        {
            // Key 1 holds a List and key 4 an empty array, so both a filled and an empty sequence
            // are round-tripped.
            var item = new StructureItem(5, StructureItemKind.Household);
            item.Values.Add(1, new List<int> { 2, 3 });
            item.Values.Add(4, new int[0]);
            return item;
        }

        [Fact]
        public void StructureItemRoundTripsAsXmlAndBinary()
        {
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, CreateStructureItem());
            // The stream must be rewound after writing, or Deserialize would start at its end.
            stream.Position = 0;

            // The XML copy and the binary copy go through the same assertions.
            foreach (var read in new[] { Xml.Read<StructureItem>(Xml.Write(CreateStructureItem())), (StructureItem)formatter.Deserialize(stream) })
            {
                Assert.Equal(5, read.Id);
                Assert.Equal(StructureItemKind.Household, read.Kind);
                // Keys come back in insertion order, 1 then 4.
                Assert.Equal(new[] { 1, 4 }, read.Values.Keys.ToArray());
                Assert.Equal(new[] { 2, 3 }, read.Values[1]);
                Assert.Empty(read.Values[4]);
            }
            // An empty StructureItem element fails on its first missing element, Id.
            Assert.Equal("Erwartetes Element 'Id' nicht gefunden", Xml.ReadError<StructureItem>("<StructureItem />"));
        }

        [Fact]
        public void EqualPanelsAreFoundInAHashSet()
        {
            var panels = new HashSet<Panel> { new Panel { Id = 1, Label = "TV" } };

            // Panels with different Ids but the same Label are found, so Panel equality and
            // hashing go by Label.
            Assert.Contains(new Panel { Id = 2, Label = "TV" }, panels);
            // Label comparison is case-sensitive: "tv" does not match "TV".
            Assert.DoesNotContain(new Panel { Id = 1, Label = "tv" }, panels);
            Assert.Equal("TV", panels.Single().ToString());
        }

        [Fact]
        public void ModelTypesCompareByTheirKeysAndDisplayThemselves()
        {
            var stations = new HashSet<Station> { new Station { Id = 1, Name = "One" } };
            // A station with the same Id but another Name is found, so Station equality and
            // hashing go by Id alone.
            Assert.Contains(new Station { Id = 1, Name = "Other" }, stations);
            Assert.True(new Station { Id = 1 } != new Station { Id = 2 });

            // == compares Value only; a different Label and Parent still give equal values.
            Assert.True(new CharacteristicValue { Value = 3, Label = "a" } == new CharacteristicValue { Value = 3, Label = "b", Parent = 1 });
            // ToString formats as Value, " - ", then Label, which is left empty when no label is
            // set.
            Assert.Equal("7 - ", new CharacteristicValue { Value = 7 }.ToString());

            var tag = new BroadcastCharacteristic { UniqueTag = "genre", Label = "Genre", Hierarchy = "Content" };
            // Equality goes by UniqueTag alone, and case-sensitively, as the next line shows.
            Assert.Equal(tag, new BroadcastCharacteristic { UniqueTag = "genre" });
            Assert.NotEqual(tag, new BroadcastCharacteristic { UniqueTag = "Genre" });
            // Formats as Hierarchy - Label (UniqueTag).
            Assert.Equal("Content - Genre (genre)", tag.ToString());

            // With an empty tag, equality falls back to Id: same Id 12 with different labels are
            // equal, but adding tag "age" makes them differ.
            var untagged = Characteristic(12, "", "Age");
            Assert.Equal(untagged, Characteristic(12, "", "Other"));
            Assert.NotEqual(untagged, Characteristic(12, "age", "Age"));
            // With a tag set, Id is ignored: Ids 1 and 2 with tag "age" are equal and, even with
            // different labels, hash the same.
            Assert.Equal(Characteristic(1, "age", "Age"), Characteristic(2, "age", "Age"));
            Assert.Equal(Characteristic(1, "age", "x").GetHashCode(), Characteristic(2, "age", "y").GetHashCode());
            // Formats as Id - Label when shown.
            Assert.Equal("12 - Age", untagged.ToString());

            Assert.Equal("Adults", new TargetGroup("age>=14", "Adults").ToString());
            // Without a name, ToString yields the type's full name.
            Assert.Equal(typeof(TargetGroup).FullName, new TargetGroup(null).ToString());
            // Clone returns an object, hence the cast; the copy keeps the filter.
            var clone = (TargetGroup)new TargetGroup("age>=14", "Adults").Clone();
            Assert.Equal("age>=14", clone.Filter);
        }

        /// <summary>
        /// The constructor is internal, so a characteristic arrives as a data contract, as from the service.
        /// </summary>
        private static CodebookCharacteristic Characteristic(int id, string tag, string label)
        {
            // Elements appear in alphabetical order with the contract namespace, as
            // DataContractSerializer reads them by default; Label and UniqueTag are inserted as
            // raw text.
            var xml = $"<CodebookCharacteristic xmlns=\"http://www.vendor.example/DDC/VSC\"><Label>{label}</Label>"
                + $"<DataType>Unknown</DataType><Id>{id}</Id><UniqueTag>{tag}</UniqueTag></CodebookCharacteristic>";
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                return (CodebookCharacteristic)new DataContractSerializer(typeof(CodebookCharacteristic)).ReadObject(reader);
            }
        }

        [Fact]
        public void ServiceInterfacesYieldContractDescriptions()
        {
            // GetContract reads the description straight from the interface type, with no binding
            // or endpoint.
            var calculation = ContractDescription.GetContract(typeof(ICalculationProvider));
            // The four operation names must appear in the order the description lists them.
            Assert.Equal(new[] { "CalculateWithBroadcastList", "CaluclateWithSearchBase", "Calculate", "CalculatePotential" },
                calculation.Operations.Select(o => o.Name).ToArray());
            Assert.Equal("http://www.vendor.example/DDC/VSC", calculation.Namespace);

            var search = ContractDescription.GetContract(typeof(ISearchProvider));
            Assert.Equal("Execute", search.Operations.Single().Name);
            // Execute must declare StationCriterion as a known type so it can travel as a
            // criterion.
            Assert.Contains(typeof(StationCriterion), search.Operations.Single().KnownTypes);
        }
    }
}
