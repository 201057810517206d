/*
 * Converts objects to and from JSON with DataContractJsonSerializer, the string methods wrapping
 * the stream ones in a MemoryStream; writing uses the object's runtime type, reading uses the
 * requested T.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace FENLEVIA.Common.WCF
{
    public static class JsonUtils
    {
        public static string SerializeToJsonString(this object data)
        {
            using (var memoryStream = new MemoryStream())
            {
                data.SerializeToJsonStream(memoryStream);
                // Rewinds after writing, because reading from the end position would return an
                // empty string.
                memoryStream.Position = 0;

                using (var reader = new StreamReader(memoryStream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public static void SerializeToJsonStream(this object data, Stream stream)
        {
            var serializer = new DataContractJsonSerializer(data.GetType());

            serializer.WriteObject(stream, data);
        }

        public static T DeserializeFromJsonString<T>(this string data)
        {
            // The string is encoded as UTF-8 bytes before the serializer reads it.
            using (var jsonStream = new MemoryStream(Encoding.UTF8.GetBytes(data)))
            {
                return jsonStream.DeserializeFromJsonStream<T>();
            }
        }

        public static T DeserializeFromJsonStream<T>(this Stream stream)
        {
            var deserializer = new DataContractJsonSerializer(typeof(T));
            return (T)deserializer.ReadObject(stream);
        }
    }
}
