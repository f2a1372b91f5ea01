/*
 * Second DiscountBase subtype, also empty; only its type tells it apart from Contract.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class SpecialAgreement : DiscountBase
    {
    }
}
