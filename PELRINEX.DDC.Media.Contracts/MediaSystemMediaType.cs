/*
 * Lists the media types that operations across the contracts take as filters, each serialized by
 * name through EnumMember. Undefined = 0 is the default value of an uninitialised field.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
  [DataContract(Namespace = "http://www.vendor.example/DDC/Media")]
  public enum MediaSystemMediaType
  {
    [EnumMember]
    Undefined = 0,
    [EnumMember]
    Popularmagazine = 1,
    [EnumMember]
    Newspaper = 2,
    [EnumMember]
    Trademagazine = 3,
    [EnumMember]
    Television = 4,
    [EnumMember]
    Radio = 5,
    [EnumMember]
    Cinema = 6,
    [EnumMember]
    OutOfHome = 7,
    [EnumMember]
    Online = 8,
    [EnumMember]
    Shopradio = 9,
    [EnumMember]
    Meansoftransport = 10,
    [EnumMember]
    Miscellaneous = 11,
    [EnumMember]
    Advertisingpaper = 12,
    [EnumMember]
    Teletext = 13,
    [EnumMember]
    Searchenginemarketing = 14,
    /// <summary>
    /// No member has the value 15, so the numbering skips from 14 to 16. A 15 cast to this enum has
    /// no EnumMember and cannot be serialized by the data contract serializer.
    /// </summary>
    [EnumMember]
    Poster = 16,
    [EnumMember]
    NonMedia = 17,
    [EnumMember]
    Mobile = 18,
    [EnumMember]
    Adserving = 19,
    [EnumMember]
    Apps = 20,
    [EnumMember]
    Social = 21,
    [EnumMember]
    WebRadio = 22,
    [EnumMember]
    DirectMarketing = 23,
    [EnumMember]
    DirectDistribution = 24,
    [EnumMember]
    Programmatic = 25,
    [EnumMember]
    Infomercial = 26

  }
}
