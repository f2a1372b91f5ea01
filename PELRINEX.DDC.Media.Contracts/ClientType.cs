/*
 * Names the client levels. Members serialize by name, so reordering them changes only their
 * integer values.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public enum ClientType
    {
        [EnumMember]Customer,
        [EnumMember]Product,
        [EnumMember]ProductFamily,
        [EnumMember]ProductVariant
    }
}
