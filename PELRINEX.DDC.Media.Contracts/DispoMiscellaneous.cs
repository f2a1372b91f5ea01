/*
 * Empty DispoBase subtype; DispoBase lists it as a known type.
 */
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class DispoMiscellaneous : DispoBase
    {
    }
}
