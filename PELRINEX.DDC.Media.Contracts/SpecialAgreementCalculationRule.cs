/*
 * Calculation rules for special agreements, serialized by name; no member has the value 1.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
  [DataContract(Namespace = "http://www.vendor.example/DDC/Media")]
  public enum SpecialAgreementCalculationRule
  {
    [EnumMember]
    Undefined = 0,
    [EnumMember]
    Additive = 2,
    [EnumMember]
    Consecutive = 3
  }
}
