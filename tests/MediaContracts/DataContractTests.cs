/*
 * Round-trips media contract objects through DataContractSerializer. It checks that subclasses
 * held in base-typed arrays and members come back as the same types with their values, and that
 * unknown subclasses are refused. It also checks the ToString display names, which put a trimmed
 * alias and an underscore before the name.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using PELRINEX.DDC.Media.Contracts;
using Xunit;

namespace Components.Tests.MediaContracts
{
    public class DataContractTests
    {
        /// <summary>
        /// Writes the value with a serializer built for the declared type T, so derived instances
        /// survive only if the contract knows them, then reads the value back.
        /// </summary>
        internal static T RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, value);
            // Rewinds so ReadObject starts at the beginning, not at the end of what was written.
            stream.Position = 0;
            return (T)serializer.ReadObject(stream);
        }

        [Fact]
        public void DispoResultCarriesItsDispoSubclasses()
        {
            var id = Guid.NewGuid();
            var result = new DispoResult(id)
            {
                Result = new DispoBase[]
                {
                    new DispoTv
                    {
                        // Covers a date, short fields, a decimal price, a flag, nested customer
                        // and motif objects, and an enum state.
                        Id = 1, StartTime = new DateTime(2024, 3, 1, 20, 15, 0), Duration = 30, BreakNumber = 4, IsOTC = true,
                        OutGrossPrice = 1200.50m, Customer = new Customer { Id = 3, Name = "Shop", Alias = "AB" },
                        Motif = new Motif { Number = "M12", Name = "Spot" }, State = MediaSystemDispoState.Booked
                    },
                    new DispoRadio { Id = 2, Frequency = 5 },
                    new DispoPrint { Id = 3, Flight = new Flight { Name = "Launch", Alias = "Q1" } }
                }
            };

            var read = RoundTrip(result);

            Assert.Equal(id, read.Id);
            // Each element comes back as its own subclass, in the original order.
            Assert.Equal(new[] { typeof(DispoTv), typeof(DispoRadio), typeof(DispoPrint) }, read.Result.Select(d => d.GetType()).ToArray());
            var tv = (DispoTv)read.Result[0];
            Assert.Equal(new DateTime(2024, 3, 1, 20, 15, 0), tv.StartTime);
            // The casts show that Duration and BreakNumber are short.
            Assert.Equal((short)30, tv.Duration);
            Assert.Equal((short)4, tv.BreakNumber);
            Assert.True(tv.IsOTC);
            Assert.Equal(1200.50m, tv.OutGrossPrice);
            Assert.Equal(MediaSystemDispoState.Booked, tv.State);
            Assert.Equal("AB_Shop", tv.Customer.ToString());
            Assert.Equal("M12 Spot", tv.Motif.ToString());
            // Frequency and Flight are read through DispoBase without a cast.
            Assert.Equal(5, read.Result[1].Frequency);
            Assert.Equal("Q1_Launch", read.Result[2].Flight.ToString());
        }

        [Fact]
        public void MembersDeclaredAsBaseTypesCarryTheirKnownSubclasses()
        {
            var objects = RoundTrip(new BaseDataObject[]
            {
                new Customer { Id = 1, Name = "Shop", Alias = "AB" },
                new Product { Id = 2, Name = "Cola" },
                new AgencyCustomerRelation { Id = 3, IdAgency = 9 },
                new BaseDataObject { Id = 4, Name = "Plain" }
            });
            var discounts = RoundTrip(new DiscountBase[] { new Contract { Id = 5 }, new SpecialAgreement { Id = 6, Name = "Bonus" } });

            Assert.Equal(new[] { typeof(Customer), typeof(Product), typeof(AgencyCustomerRelation), typeof(BaseDataObject) },
                objects.Select(o => o.GetType()).ToArray());
            Assert.Equal("AB", ((Customer)objects[0]).Alias);
            Assert.Equal(9, ((AgencyCustomerRelation)objects[2]).IdAgency);
            // A plain BaseDataObject displays as "Id - Name".
            Assert.Equal("4 - Plain", objects[3].ToString());
            Assert.Equal(new[] { typeof(Contract), typeof(SpecialAgreement) }, discounts.Select(d => d.GetType()).ToArray());
            Assert.Equal("Bonus", discounts[1].Name);
            // UnknownObject has a data contract but is not a known type of BaseDataObject, so
            // writing it fails with SerializationException.
            Assert.Throws<SerializationException>(() => RoundTrip<BaseDataObject>(new UnknownObject()));
        }

        [Fact]
        public void DisplayNamesPutATrimmedAliasFirst()
        {
            Assert.Equal("X_Spring", new Campaign { Name = "Spring", Alias = " X " }.ToString());
            // A blank alias is dropped along with the underscore.
            Assert.Equal("Spring", new Campaign { Name = "Spring", Alias = "  " }.ToString());
            Assert.Equal("AB_Shop", new Customer { Name = "Shop", Alias = "AB" }.ToString());
            Assert.Equal("Shop", new Customer { Name = "Shop" }.ToString());
            Assert.Equal("B_Cola", new Product { Name = "Cola", Alias = "B" }.ToString());
            Assert.Equal("Cola", new Product { Name = "Cola", Alias = "" }.ToString());
            Assert.Equal("Q1_Launch", new Flight { Name = "Launch", Alias = "Q1" }.ToString());
            // A Flight with neither name nor alias displays as null.
            Assert.Null(new Flight().ToString());
            // The motif alias goes before the number and name, which are joined by a space.
            Assert.Equal("A_M12 Spot", new Motif { Number = "M12", Name = "Spot", Alias = "A" }.ToString());
            Assert.Equal("M12 Spot", new Motif { Number = "M12", Name = "Spot" }.ToString());
        }

        [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
        private class UnknownObject : BaseDataObject
        {
        }
    }
}
