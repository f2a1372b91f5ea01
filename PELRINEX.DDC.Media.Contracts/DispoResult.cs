/*
 * Result message that wraps a list of dispo records together with the Guid Id from ResultBase.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class DispoResult : ResultBase
    {
        /// <summary>
        /// IsRequired makes deserialization fail when the Result element is absent.
        /// </summary>
        [DataMember(IsRequired = true)]
        public IList<DispoBase> Result { get; set; }

        public DispoResult(Guid id)
            : base(id)
        {
        }
    }
}
