/*
 * Tests drive SendTransacEmail against the SDK stub, which writes each e-mail's JSON into the
 * SIB_OUTBOX folder instead of sending it. Each test first points SIB_OUTBOX at a new temp folder
 * and calls main with a key. It then sends and reads the written JSON back through the messageId
 * in the returned result. The assertions cover how the numbered args slots and the extra arrays
 * map onto the request's fields, which empty values are left out, and the error string returned
 * when there is no key.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Peldarex.SendinBlue.Modelo;
using Xunit;

// Configuration.Default and SIB_OUTBOX are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Peldarex.SendinBlue.Tests
{
    public class SendTransacEmailTests
    {
        /// <summary>
        /// The folder is only named here, not created: the stub creates it on the first send. So it
        /// still being absent afterwards proves that nothing was written.
        /// </summary>
        internal static string NewOutbox()
        {
            var outbox = Path.Combine(Path.GetTempPath(), "sib-outbox-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("SIB_OUTBOX", outbox);
            return outbox;
        }

        /// <summary>
        /// result must be the JSON of a CreateSmtpEmail, such as {"messageId":"…"}. An "Error…"
        /// string fails to parse here, so tests of failures must not call this.
        /// </summary>
        internal static JObject ReadSent(string outbox, string result)
        {
            var messageId = (string)JObject.Parse(result)["messageId"];
            return JObject.Parse(File.ReadAllText(Path.Combine(outbox, messageId + ".json")));
        }

        static void AssertAddress(JToken address, string email, string name)
        {
            Assert.Equal(email, (string)address["email"]);
            Assert.Equal(name, (string)address["name"]);
        }

        [Fact]
        public void SingleSendCarriesEveryField()
        {
            var outbox = NewOutbox();
            SendTransacEmail.main("key-1");
            // Slots are 0 sender name, 1 sender e-mail, 2 sender id, 3 to name, 4 to e-mail, 5 bcc
            // e-mail, 6 bcc name, 7 cc e-mail, 8 cc name, 9 html, 10 text, 11 subject, 12/13
            // reply-to e-mail/name, 14 attachment URL, 15 attachment name, 16 template id and 17
            // tag. Note that to puts the name first, while bcc and cc put the e-mail first.
            String[] args = { "Peldarex", "envios@peldarex.cl", "", "Ana", "ana@example.com", "oculto@example.com", "Oculto", "copia@example.com", "Copia", "<p>Hola</p>", "Hola", "Factura", "respuesta@example.com", "Respuesta", "https://example.com/f.pdf", "f.pdf", "12", "factura" };

            // The two arrays after args pair params keys with values by index, so "nombre" becomes
            // params.nombre = "Ana".
            var sent = ReadSent(outbox, SendTransacEmail.EnviarEmailTransac(args, new[] { "nombre" }, new[] { "Ana" }, "", "key-1"));

            AssertAddress(sent["sender"], "envios@peldarex.cl", "Peldarex");
            AssertAddress(sent["to"].Single(), "ana@example.com", "Ana");
            AssertAddress(sent["bcc"].Single(), "oculto@example.com", "Oculto");
            AssertAddress(sent["cc"].Single(), "copia@example.com", "Copia");
            AssertAddress(sent["replyTo"], "respuesta@example.com", "Respuesta");
            Assert.Equal("<p>Hola</p>", (string)sent["htmlContent"]);
            Assert.Equal("Hola", (string)sent["textContent"]);
            Assert.Equal("Factura", (string)sent["subject"]);
            Assert.Equal("https://example.com/f.pdf", (string)sent["attachment"].Single()["url"]);
            Assert.Equal("f.pdf", (string)sent["attachment"].Single()["name"]);
            Assert.Equal(12L, (long)sent["templateId"]);
            Assert.Equal("Ana", (string)sent["params"]["nombre"]);
            Assert.Equal("factura", (string)sent["tags"].Single());
        }

        [Fact]
        public void SingleSendLeavesOutEmptyFieldsAndSendsOnlyASenderId()
        {
            var outbox = NewOutbox();
            SendTransacEmail.main("key-1");
            // With slot 2 set to "7", the sender is sent as {"id":7} alone, even though slots 0
            // and 1 hold a name and an e-mail. The empty to name still appears as "" inside the to
            // entry, while every empty top-level field is dropped.
            String[] args = { "Peldarex", "envios@peldarex.cl", "7", "", "ana@example.com", "", "", "", "", "", "", "", "", "", "", "", "", "" };

            var sent = ReadSent(outbox, SendTransacEmail.EnviarEmailTransac(args, new String[0], new String[0], "", "key-1"));

            Assert.Equal("{\"id\":7}", sent["sender"].ToString(Formatting.None));
            AssertAddress(sent["to"].Single(), "ana@example.com", "");
            Assert.Equal(new[] { "sender", "to" }, sent.Properties().Select(p => p.Name));
        }

        [Fact]
        public void BulkSendAddsEveryRecipientAndSkipsAListWithAnEmptyFirstEmail()
        {
            var outbox = NewOutbox();
            SendTransacEmail.main("key-1");
            String[] args = { "Peldarex", "envios@peldarex.cl", "", "", "", "", "", "", "", "", "Hola", "Aviso", "", "", "", "", "", "" };

            // Recipients come from the parallel name/e-mail arrays, not from args slots 3–8. The
            // bcc list's first e-mail is "", so no bcc list is sent at all.
            var sent = ReadSent(outbox, SendTransacEmail.EnviarMasivoEmailTransac(args,
                new[] { "Ana", "Luis" }, new[] { "ana@example.com", "luis@example.com" },
                new[] { "Copia", "Otra" }, new[] { "copia@example.com", "otra@example.com" },
                new[] { "Oculto" }, new[] { "" }, new String[0], new String[0], "", "key-1"));

            AssertAddress(sent["to"][0], "ana@example.com", "Ana");
            AssertAddress(sent["to"][1], "luis@example.com", "Luis");
            AssertAddress(sent["cc"][0], "copia@example.com", "Copia");
            AssertAddress(sent["cc"][1], "otra@example.com", "Otra");
            Assert.Null(sent["bcc"]);
        }

        [Fact]
        public void SendWithoutKeyReturnsErrorAndWritesNothing()
        {
            var outbox = NewOutbox();
            // An empty key makes the stub throw ApiException(401) before it creates the outbox.
            // The send catches this and returns a string that starts with "Error" instead of
            // throwing.
            SendTransacEmail.main("");
            String[] args = { "Peldarex", "envios@peldarex.cl", "", "Ana", "ana@example.com", "", "", "", "", "", "Hola", "Aviso", "", "", "", "", "", "" };

            var result = SendTransacEmail.EnviarEmailTransac(args, new String[0], new String[0], "", "");

            Assert.StartsWith("Error", result);
            Assert.False(Directory.Exists(outbox));
        }
    }
}
