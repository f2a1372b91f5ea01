/*
 * Id, Name and ShortCut for a special code. Like DiscountKind, it sits in Common yet serializes
 * under the shared Media contract namespace.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts.Common
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class SpecialCode
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ShortCut { get; set; }
    }
}
