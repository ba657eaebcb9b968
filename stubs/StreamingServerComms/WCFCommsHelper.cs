// Stand-in for the outside contract library of the streaming server service: payload encoding.
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace Melledor.StreamingServer.Comms.WCF
{
    public static class WCFCommsHelper
    {
        internal static void CopyProperties(object target, object source)
        {
            foreach (PropertyInfo p in target.GetType().GetProperties())
                p.SetValue(target, p.GetValue(source));
        }

        public static byte[] ObjectToByteArray(object obj, bool zip)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                if (zip)
                {
                    using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress, true))
                        new BinaryFormatter().Serialize(gz, obj);
                }
                else
                {
                    new BinaryFormatter().Serialize(ms, obj);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Returns null for null, unreadable or other-typed data. Zipped data is told apart by the
        /// GZip magic bytes.
        /// </summary>
        public static object ByteArrayToObject(byte[] data, Type type)
        {
            try
            {
                System.IO.Stream input = new MemoryStream(data);
                if (data.Length > 1 && data[0] == 0x1f && data[1] == 0x8b)
                    input = new GZipStream(input, CompressionMode.Decompress);
                using (input)
                {
                    object result = new BinaryFormatter().Deserialize(input);
                    return type.IsInstanceOfType(result) ? result : null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
