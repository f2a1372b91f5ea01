/*
 * Motif contract with a number, length, name, OTC flag and alias.
 */
using System.Runtime.Serialization;
using PELRINEX.DDC.Media.Contracts;

namespace PELRINEX.DDC.Media.Contracts
{
    [DataContract(Namespace = "http://www.pelrinex-systems.example/DDC/Media")]
    public class Motif
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Number { get; set; }

        [DataMember]
        public int Length { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool Otc { get; set; }

        [DataMember]
        public string Alias { get; set; }

        /// <summary>
        /// Number leads the text, and a non-blank trimmed Alias is prefixed with an underscore.
        /// Number "M01", Name "Intro" and Alias "K" give "K_M01 Intro"; without an Alias the result
        /// is "M01 Intro". A null Number leaves a leading space.
        /// </summary>
        public override string ToString()
        {
            var alias = Alias != null ? Alias.Trim() : string.Empty;

            return string.IsNullOrEmpty(alias) 
                ? string.Format("{0} {1}", Number, Name)
                : string.Format("{2}_{0} {1}", Number, Name, alias);
        }
    }
}
