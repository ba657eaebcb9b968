/*
 * Saves and restores a list of server entries as a standalone XML file at a path the caller
 * chooses. WriteToFile serializes the current list, and ReadFromFile replaces the list with the
 * file's contents. Both return false instead of throwing.
 */
using System.IO;
using System.Xml.Serialization;

namespace StreamingServerServiceConfigurationToolWCF
{
    public class ManuallyAddedServersConfiguration
    {
        private System.Collections.Generic.List<ManuallyAddedServer> _data = new System.Collections.Generic.List<ManuallyAddedServer>();

        /// <summary>
        /// This returns the live list. ReadFromFile swaps in a new list object, so callers should
        /// fetch this property again after reading.
        /// </summary>
        public System.Collections.Generic.List<ManuallyAddedServer> Data
        {
            get { return _data; }
        }

        public bool WriteToFile(string fileName)
        {
            try
            {
                using (StringWriter result = new System.IO.StringWriter())
                {
                    XmlSerializer serializer = new XmlSerializer(_data.GetType());
                    serializer.Serialize(result, _data);
                    string xml = result.ToString();
                    File.WriteAllText(fileName, xml);
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public bool ReadFromFile(string filename)
        {
            try
            {
                string xml = File.ReadAllText(filename);
                XmlSerializer serializer = new XmlSerializer(_data.GetType());
                TextReader reader = new StringReader(xml);
                // The list is assigned only after deserialization succeeds, so a failed read
                // leaves the previous list in place.
                _data = (System.Collections.Generic.List<ManuallyAddedServer>)serializer.Deserialize(reader);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
