/*
 * Holds one path through the client levels (customer, family, product and variant), each as a full
 * object, with validity dates. Any level may be left null, since nothing here requires it.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    /// <summary>
    /// Represents a product in its hierarchical context including a Customer.
    /// </summary>
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class Hierarchy : ValidFromTo
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public Customer Customer { get; set; }
        [DataMember]
        public ProductFamily ProductFamily { get; set; }
        [DataMember]
        public Product Product { get; set; }
        [DataMember]
        public ProductVariant ProductVariant { get; set; }
    }
}
