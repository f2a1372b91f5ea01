/*
 * Base contract that gives an Id and a Name to the agency, customer and product types. The six
 * KnownType entries let the serializer accept any of those subclasses wherever a BaseDataObject is
 * declared.
 */
using System;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [Serializable]
    [KnownType(typeof (Agency))]
    [KnownType(typeof (AgencyCustomerRelation))]
    [KnownType(typeof (Customer))]
    [KnownType(typeof (Product))]
    [KnownType(typeof (ProductFamily))]
    [KnownType(typeof (ProductVariant))]
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class BaseDataObject
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Formats the object as "Id - Name", so Id 7 with Name "Acme" gives "7 - Acme". Customer
        /// and the product types override this.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} - {1}", Id, Name);
        }
    }
}
