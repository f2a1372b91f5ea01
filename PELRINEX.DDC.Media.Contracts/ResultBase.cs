/*
 * Base for result messages that carry a required Guid Id.
 */
using System;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.Media.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class ResultBase
    {
        [DataMember(IsRequired = true)]
        public Guid Id { get; set; }

        /// <summary>
        /// The only constructor is protected, so instances are created through subclasses such as
        /// DispoResult, which pass the Id in.
        /// </summary>
        protected ResultBase(Guid id)
        {
            Id = id;
        }
    }
}
