using System.IO;
using System.Xml.Serialization;

namespace Components.Tests.VscContracts
{
    /// <summary>
    /// Writes and reads a type through XmlSerializer, as WCF's XmlSerializerFormat does.
    /// </summary>
    internal static class Xml
    {
        public static string Write<T>(T value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static T Read<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>
        /// The message of the XmlException that reading the text throws.
        /// </summary>
        public static string ReadError<T>(string xml)
        {
            return Xunit.Assert.IsType<System.Xml.XmlException>(
                Xunit.Assert.Throws<System.InvalidOperationException>(() => Read<T>(xml)).InnerException).Message;
        }
    }
}
