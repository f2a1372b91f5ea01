/*
 * Lists the dispo states exchanged over the service contracts, each serialized by member name
 * through EnumMember. The numbers run without gaps from 0 to 15, and Undefined = 0 is also the
 * value of an uninitialised field. Renaming a member changes what goes over the wire.
 */
using System.Runtime.Serialization;
namespace PELRINEX.DDC.Media.Contracts
{
  [DataContract(Namespace = "http://www.vendor.example/DDC/Media")]
  public enum MediaSystemDispoState
  {
    [EnumMember]
    Undefined = 0,
    [EnumMember]
    Init = 1,
    [EnumMember]
    PrePlanned = 2,
    [EnumMember]
    Planned = 3,
    [EnumMember]
    Reserved = 4,
    [EnumMember]
    Booked = 5,
    [EnumMember]
    BookedButNotPublished = 6,
    [EnumMember]
    OrderConfirmed = 7,
    [EnumMember]
    PlanningDiscarded = 8,
    [EnumMember]
    ReservationDiscarded = 9,
    [EnumMember]
    Canceled = 10,
    [EnumMember]
    CancelationConfirmed = 11,
    [EnumMember]
    PublicationConfirmed = 12,
    [EnumMember]
    CancelationCustomer = 13,
    [EnumMember]
    CancelationEdi = 14,
    [EnumMember]
    UploadedAdServer = 15
  }
}
