/*
 * Round-trips a value of type T through XML text with DataContractSerializer, built for the static
 * type T, so both calls must use the same T.
 */
using System.IO;
using System.Runtime.Serialization;

namespace elbeRo.Serialization
{
    /// <summary>
    /// Writes data-contract and [Serializable] objects to an XML string and reads them back.
    /// </summary>
    public static class CustomSerializer
    {
        public static string SerializeToString<T>(T value)
        {
            using (StringWriter writer = new StringWriter())
            {
                using (System.Xml.XmlWriter xml = System.Xml.XmlWriter.Create(writer))
                {
                    new DataContractSerializer(typeof(T)).WriteObject(xml, value);
                }
                // Read only after the inner using has disposed the XmlWriter, which flushes its
                // buffered output into the StringWriter.
                return writer.ToString();
            }
        }

        public static T DeserializeFromString<T>(string text)
        {
            using (System.Xml.XmlReader xml = System.Xml.XmlReader.Create(new StringReader(text)))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(xml);
            }
        }
    }
}
