/*
 * Identifies an order by Id and Name, with a ContractKey and a ContractYear. The year is a string,
 * so no numeric range is enforced.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class EdiOrder
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ContractKey { get; set; }

        [DataMember]
        public string ContractYear { get; set; }
    }
}
