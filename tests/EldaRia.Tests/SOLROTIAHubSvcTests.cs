/*
 * Round-trip tests for the settings class: values written by Serialize to a temporary file come
 * back unchanged through Deserialize, and Deserialize gives null for a file with another root
 * element or for a path that does not exist.
 */
using System.IO;
using System.Xml;
using Xunit;

namespace EldaRia.Tests
{
    public class SOLROTIAHubSvcTests
    {
        [Fact]
        public void SerializeThenDeserializeKeepsAllValues()
        {
            // GetTempFileName creates an empty file, which Serialize overwrites; finally deletes
            // it even when an assertion fails.
            string path = Path.GetTempFileName();
            try
            {
                var saved = new SOLROTIAHubSvc { port = 4000, basedir = @"D:\dati", backup = 1, npack = 7, nrpt = 12 };
                saved.Serialize(path);

                var doc = new XmlDocument();
                doc.Load(path);
                Assert.Equal("srvparams", doc.DocumentElement.Name);

                SOLROTIAHubSvc loaded = new SOLROTIAHubSvc().Deserialize(path);
                Assert.Equal(4000, loaded.port);
                Assert.Equal(@"D:\dati", loaded.basedir);
                Assert.Equal(1, loaded.backup);
                Assert.Equal(7, loaded.npack);
                Assert.Equal(12, loaded.nrpt);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void DeserializeGivesNullForOtherStructureOrMissingFile()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "<altro><port>1</port></altro>");
                Assert.Null(new SOLROTIAHubSvc().Deserialize(path));
                // The suffixed path is never created, so only the temporary file needs deleting.
                Assert.Null(new SOLROTIAHubSvc().Deserialize(path + ".nonesiste"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
