/*
 * Plain Id and Name pair that sits in the Common CLR namespace but uses the shared contract
 * namespace.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts.Common
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class DiscountKind
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
