using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    /// <summary>
    /// Represents a relation between an Agency and a Client.
    /// </summary>
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class AgencyCustomerRelation : BaseDataObject
    {
        /// <summary>
        /// All ids are nullable, so a relation may omit its product, customer or agency.
        /// </summary>
        [DataMember]
        public int? IdProduct { get; set; }
        [DataMember]
        public int? IdCustomer { get; set; }
        [DataMember]
        public string AgencyName { get; set; }
        [DataMember]
        public int? IdAgency { get; set; }
    }
}
