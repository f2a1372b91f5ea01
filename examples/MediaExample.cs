using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using PELRINEX.DDC.Media.Contracts;

namespace Examples
{
    /// <summary>
    /// PELRINEX.DDC.Media.Contracts: serializes a dispo result to XML as WCF would, reads it back and prints what arrived.
    /// </summary>
    internal static class MediaExample
    {
        public static void Run()
        {
            var result = new DispoResult(Guid.NewGuid())
            {
                Result = new DispoBase[]
                {
                    new DispoTv
                    {
                        Id = 1, StartTime = new DateTime(2024, 3, 1, 20, 15, 0), Duration = 30,
                        Customer = new Customer { Id = 3, Name = "Shop", Alias = "AB" },
                        Product = new Product { Id = 4, Name = "Cola" },
                        Campaign = new Campaign { Id = 5, Name = "Spring", Alias = "X" },
                        Flight = new Flight { Id = 6, Name = "Launch", Alias = "Q1" },
                        Motif = new Motif { Id = 7, Number = "M12", Name = "Spot", Alias = "A" }
                    },
                    new DispoRadio { Id = 2, Customer = new Customer { Id = 3, Name = "Shop" } },
                    new DispoOnline { Id = 3, Campaign = new Campaign { Id = 5, Name = "Spring" } }
                }
            };

            var serializer = new DataContractSerializer(typeof(DispoResult));
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true }))
            {
                serializer.WriteObject(writer, result);
            }
            Console.WriteLine(text);

            var read = (DispoResult)serializer.ReadObject(XmlReader.Create(new StringReader(text.ToString())));
            Console.WriteLine($"Dispo result {read.Id}:");
            foreach (var dispo in read.Result)
            {
                Console.WriteLine($"  {dispo.GetType().Name} {dispo.Id}: customer {dispo.Customer}, product {dispo.Product}, campaign {dispo.Campaign}, flight {dispo.Flight}, motif {dispo.Motif}");
            }
        }
    }
}
