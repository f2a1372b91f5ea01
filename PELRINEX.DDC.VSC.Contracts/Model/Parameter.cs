using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
    /// <summary>
    /// Basisklasse für Parameter.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [DataContract(Namespace = "http://www.vendor.example/DDC/VSC")]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Standard app term")]
    public abstract class Parameter : ICloneable
    {
        /// <summary>
        /// Gibt den Namen der Zielgruppe zurück oder legt diesen fest.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// Gibt eine Zeichenfolge zurück, die das aktuelle Objekt beschreibt.
        /// </summary>
        /// <returns>Die Zeichenfolge.</returns>
        public override string ToString()
        {
            // Falls back to the type name from object.ToString when no Name is set.
            return Name ?? base.ToString();
        }

        /// <summary>
        /// Erstellt einen neuen Parameter als Kopie des aktuellen.
        /// </summary>
        /// <returns>Der neue Parameter.</returns>
        public virtual object Clone()
        {
            // Shallow copy: reference-typed fields added in subclasses are shared between the
            // original and the clone.
            return MemberwiseClone();
        }
    }
}
