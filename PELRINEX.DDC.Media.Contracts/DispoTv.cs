/*
 * TV dispo that adds a start time, several short-valued slot details and an OTC flag to the
 * members of DispoBase.
 */
using System;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class DispoTv : DispoBase
    {
        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public short TariffType { get; set; }

        [DataMember]
        public short PriceGroup { get; set; }

        [DataMember]
        public short AdvertisingHour { get; set; }

        [DataMember]
        public short BreakNumber { get; set; }

        /// <summary>
        /// Duration is a short, so it holds values from -32768 to 32767 only.
        /// </summary>
        [DataMember]
        public short Duration { get; set; }

        [DataMember]
        public bool IsOTC { get; set; }
    }
}
