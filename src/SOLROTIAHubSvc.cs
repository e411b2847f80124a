/*
 * Holds the service settings and reads and writes them as an XML document whose root element is
 * srvparams, with one element per public field. Form1 keeps one default instance, uses Deserialize
 * only to fill its controls, then copies the controls into that instance and calls Serialize.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace EldaRia
{
    [Serializable, XmlRoot("srvparams")]
    public class SOLROTIAHubSvc
    {
        public int port;
        public string basedir;
        public int backup;
        public int npack;
        public int nrpt;

        /// <summary>
        /// These defaults apply to a fresh instance and also to any element absent from a read
        /// file, since XmlSerializer calls this constructor before filling fields.
        /// </summary>
        public SOLROTIAHubSvc()
        {
            this.port = 9229;
            this.basedir = @"C:\fepdata";
            this.backup = 0;
            this.npack = 5;
            this.nrpt = 5; 
        }
        
        public void Serialize(string filePathXml)
        {
            var serializer = new XmlSerializer(typeof(SOLROTIAHubSvc));

            // File.Create replaces any existing file, which is how an incompatible file gets
            // overwritten.
            FileStream fs = File.Create(filePathXml);
            var namespaces = new XmlSerializerNamespaces();
            // An empty prefix and namespace stop the serializer from writing the xsi and xsd
            // declarations on the root.
            namespaces.Add("", "");

            using (var xTextWriter = new XmlTextWriter(fs, Encoding.UTF8))
            {
                xTextWriter.Formatting = Formatting.Indented;
                serializer.Serialize(xTextWriter, this, namespaces);
            }

            fs.Close();
        }

        /// <summary>
        /// Returns a new instance, or null when the file cannot be opened or its content does not
        /// match this class; the error is only written to the console.
        /// </summary>
        public SOLROTIAHubSvc Deserialize(string path)
        {
            SOLROTIAHubSvc service;
            XmlSerializer serializer = new XmlSerializer(typeof(SOLROTIAHubSvc));
            StreamReader reader = null;

            try
            {
                reader = new StreamReader(path);

                try
                {
                    service = (SOLROTIAHubSvc)serializer.Deserialize(reader);
                    reader.Close();
                }
                catch(Exception ex)
                {
                    reader.Close();
                    service = null;
                    Console.WriteLine(ex);
                }

                return service;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
            }

            return null;
        }
        
    }
}
