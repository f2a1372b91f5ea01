/*
 * Empty DiscountBase subtype; only its type tells it apart from SpecialAgreement.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class Contract : DiscountBase
    {
    }
}
