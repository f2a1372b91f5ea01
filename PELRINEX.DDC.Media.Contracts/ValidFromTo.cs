/*
 * Abstract base that supplies validity dates. Unset dates stay DateTime.MinValue, and no order
 * between them is checked.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public abstract class ValidFromTo
    {
        [DataMember]
        public System.DateTime ValidFrom { get; set; }

        [DataMember]
        public System.DateTime ValidTo { get; set; }
    }
}
