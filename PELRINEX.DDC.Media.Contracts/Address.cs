/*
 * Data contract for a postal address. Its four string members are serialized under the shared
 * Media namespace, and none of them is checked or required.
 */
using System;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class Address
    {
        [DataMember]
        public string Street { get; set; }

        [DataMember]
        public string CityPostcode { get; set; }

        [DataMember]
        public string Postcode { get; set; }

        [DataMember]
        public string Country { get; set; }
    }
}
