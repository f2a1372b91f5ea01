/*
 * Pairs a customer Id with an Address for transfer. Nothing here requires the Address to be set,
 * so it may arrive null.
 */
using System;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class AddressCustomerRelation
    {
        [DataMember]
        public int IdCustomer { get; set; }

        [DataMember]
        public Address Address { get; set; }
    }
}
