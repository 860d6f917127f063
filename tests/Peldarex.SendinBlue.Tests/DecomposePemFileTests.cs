/*
 * Checks that DecomposePemFile.decrypt returns the CAF XML held in a file, or a message string
 * when the path is missing or the file has no CAF. It also checks that the single and bulk send
 * methods, given that file's path, attach the same XML to the e-mail they write.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Peldarex.SendinBlue.Modelo;
using Xunit;

namespace Peldarex.SendinBlue.Tests
{
    public class DecomposePemFileTests
    {
        const string CafPem = "data/caf.pem";
        /// <summary>
        /// This is the exact text decrypt must return for data/caf.pem, and it is compared
        /// character for character.
        /// </summary>
        const string Caf = "<CAF><DA><RE>76000000-0</RE><RS>PELDAREX</RS><TD>33</TD><RNG><D>1</D><H>100</H></RNG><FA>2026-12-01</FA></DA><FRMA algoritmo=\"SHA1withRSA\">c2lnbmF0dXJl</FRMA></CAF>";

        [Fact]
        public void DecryptReturnsTheCafWithoutVersion()
        {
            Assert.Equal(Caf, new DecomposePemFile().decrypt(CafPem));
        }

        [Fact]
        public void DecryptReportsAMissingFileAndAFileWithoutCaf()
        {
            var decomposePemFile = new DecomposePemFile();
            Assert.Equal("Debe seleccionar un archivo.", decomposePemFile.decrypt("data/no-such.pem"));

            // The file holds eleven "#" lines and then one Base64 line of XML with no CAF element.
            // decrypt opens it but returns "Error", while a path that does not exist gives the
            // file-selection message instead.
            var noCaf = Path.GetTempFileName();
            File.WriteAllLines(noCaf, Enumerable.Repeat("#", 11).Append(Convert.ToBase64String(Encoding.UTF8.GetBytes("<AUTORIZACION></AUTORIZACION>"))));
            Assert.Equal("Error", decomposePemFile.decrypt(noCaf));
            File.Delete(noCaf);
        }

        [Fact]
        public void SendAttachesTheCafXml()
        {
            var outbox = SendTransacEmailTests.NewOutbox();
            SendTransacEmail.main("key-1");
            // Slot 14 (the attachment URL) is empty and slot 15 is "caf.xml", so the attachment is
            // expected to take its name from slot 15 and its content from the file at CafPem.
            String[] args = { "Peldarex", "envios@peldarex.cl", "", "Ana", "ana@example.com", "", "", "", "", "", "CAF adjunto", "CAF", "", "", "", "caf.xml", "", "" };

            var single = SendTransacEmail.EnviarEmailTransac(args, new String[0], new String[0], CafPem, "key-1");
            var bulk = SendTransacEmail.EnviarMasivoEmailTransac(args, new[] { "Ana" }, new[] { "ana@example.com" }, new[] { "" }, new[] { "" }, new[] { "" }, new[] { "" }, new String[0], new String[0], CafPem, "key-1");

            foreach (var result in new[] { single, bulk })
            {
                // The content comes back Base64 because the model holds it as byte[], so it is
                // decoded to UTF-8 before it is compared with Caf.
                var attachment = SendTransacEmailTests.ReadSent(outbox, result)["attachment"].Single();
                Assert.Equal("caf.xml", (string)attachment["name"]);
                Assert.Equal(Caf, Encoding.UTF8.GetString(Convert.FromBase64String((string)attachment["content"])));
            }
        }
    }
}
