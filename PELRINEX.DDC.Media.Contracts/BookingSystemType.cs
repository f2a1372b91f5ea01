/*
 * No namespace is set, so the enum serializes by member name under the default namespace.
 * Undefined, value 0, is what an unset field holds.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract]
    public enum BookingSystemType
    {
        [EnumMember] Undefined,
        [EnumMember] CoolTv,
        [EnumMember] BookIt,
        [EnumMember] Mydas,
        [EnumMember] Class,
        [EnumMember] PelrinexMockup
    }
}
