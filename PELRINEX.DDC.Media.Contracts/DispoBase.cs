/*
 * Abstract base for a dispo record of any media kind. It holds the medium, a date span, a
 * frequency, a set of price amounts, a state, and references to motif, order, budget, contract,
 * publisher, client levels, campaign and flight. The concrete types only name the media kind, and
 * only DispoTv adds members. DispoResult carries these records in a list typed as DispoBase, so
 * the serializer needs every subclass in the KnownType list here; a subclass missing from it fails
 * to serialize.
 */
using System;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [KnownType(typeof (DispoTv))]
    [KnownType(typeof (DispoCinema))]
    [KnownType(typeof (DispoMeansOfTransport))]
    [KnownType(typeof (DispoMiscellaneous))]
    [KnownType(typeof (DispoNonMedia))]
    [KnownType(typeof (DispoOnline))]
    [KnownType(typeof (DispoOutOfHome))]
    [KnownType(typeof (DispoPoster))]
    [KnownType(typeof (DispoPrint))]
    [KnownType(typeof (DispoRadio))]
    [KnownType(typeof (DispoShopRadio))]
    [KnownType(typeof (DispoVideotext))]
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public abstract class DispoBase
    {
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Media resolves here to the Media class of this namespace, not to the PELRINEX.DDC.Media
        /// namespace, because the types of the enclosing namespace are searched first.
        /// </summary>
        [DataMember]
        public Media Media { get; set; }

        /// <summary>
        /// Nothing here keeps BeginDate on or before EndDate.
        /// </summary>
        [DataMember]
        public DateTime BeginDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public int Frequency { get; set; }

        /// <summary>
        /// Each price amount is stored independently. This type derives none from another, so
        /// keeping them consistent is up to whoever fills them.
        /// </summary>
        [DataMember]
        public decimal InNetPrice1 { get; set; }

        [DataMember]
        public decimal OutBasePrice { get; set; }

        [DataMember]
        public decimal OutGrossPrice { get; set; }

        [DataMember]
        public decimal OutNetPrice1 { get; set; }

        [DataMember]
        public decimal OutNetPrice2 { get; set; }

        [DataMember]
        public decimal OutNetPrice3 { get; set; }

        [DataMember]
        public decimal OutFinalFee { get; set; }

        [DataMember]
        public decimal TaBasePrice { get; set; }

        [DataMember]
        public decimal CtGrossPrice { get; set; }

        [DataMember]
        public decimal CtBasePrice { get; set; }

        [DataMember]
        public MediaSystemDispoState State { get; set; }

        [DataMember]
        public Motif Motif { get; set; }

        [DataMember]
        public EdiOrder EdiOrder { get; set; }

        [DataMember]
        public PartialBudget PartBudget { get; set; }

        /// <summary>
        /// The property is typed as Contract, so a SpecialAgreement cannot be assigned here even
        /// though both derive from DiscountBase.
        /// </summary>
        [DataMember]
        public Contract Contract { get; set; }

        [DataMember]
        public Publisher Publisher { get; set; }

        [DataMember]
        public bool Tandem { get; set; }

        [DataMember]
        public Customer Customer { get; set; }

        [DataMember]
        public Product Product { get; set; }

        [DataMember]
        public Campaign Campaign { get; set; }

        [DataMember]
        public ProductFamily ProductFamily { get; set; }

        [DataMember]
        public ProductVariant ProductVariant { get; set; }

        [DataMember]
        public Flight Flight { get; set; }
    }
}
