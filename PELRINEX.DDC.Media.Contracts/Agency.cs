using System;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    /// <summary>
    /// Represents an advertising agency.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class Agency : BaseDataObject
    {   
    }
}
