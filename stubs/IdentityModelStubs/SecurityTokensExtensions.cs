// Stand-in for the token and XML extensions of the IdentityModel extensions package (namespace
// IdentityModel.Extensions), which no registry serves in the version the federated-authentication
// client is written against.
using System.IdentityModel.Tokens;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace IdentityModel.Extensions
{
    public static class SecurityTokensExtensions
    {
        /// <summary>
        /// Writes the token as XML with the framework's default token handlers.
        /// </summary>
        public static string ToTokenXmlString(this SecurityToken token)
        {
            var builder = new StringBuilder();
            using (var writer = XmlWriter.Create(builder, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                SecurityTokenHandlerCollection.CreateDefaultSecurityTokenHandlerCollection().WriteToken(writer, token);
            }
            return builder.ToString();
        }
    }

    public static class XmlExtensions
    {
        public static XmlElement ToXmlElement(this XElement element)
        {
            var document = new XmlDocument();
            using (var reader = element.CreateReader())
            {
                document.Load(reader);
            }
            return document.DocumentElement;
        }
    }
}
