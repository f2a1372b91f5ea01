/*
 * Abstract base for Contract and SpecialAgreement. Its KnownType entries let a DiscountBase member
 * carry either subclass, and any new subclass must be listed there to serialize.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [KnownType(typeof (Contract))]
    [KnownType(typeof (SpecialAgreement))]
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public abstract class DiscountBase
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
