/*
 * Turns objects into XML text and back with XmlSerializer. It uses the object's runtime type when
 * writing and the requested type when reading.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace FENLEVIA.Common.Utils
{
    public static class SerializationUtils
    {
        public static string SerializeToXmlString(this object data)
        {
            using (var writer = new Utf8StringWriter())
            {
                // Because data.GetType() is called first, a null data throws before anything is
                // written, and a derived object is written as its own type.
                new XmlSerializer(data.GetType()).Serialize(writer, data);
                return writer.ToString();
            }
        }

        public static T DeserializeFromXmlString<T>(string data)
        {
            using (var reader = new StringReader(data))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        /// <summary>
        /// Declares UTF-8, the encoding the text is sent in.
        /// </summary>
        private class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
        }
    }
}
