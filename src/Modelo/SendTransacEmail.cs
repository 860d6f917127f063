/*
 * Builds one transactional email request for the Sendinblue v3 SDK from positional string arrays,
 * sends it, and returns the response JSON or an error string. main stores the API key in the SDK's
 * shared Configuration.Default, which the parameterless TransactionalEmailsApi created by each
 * send method reads, so main must run before any send. Both send methods turn empty strings into
 * null so those fields are left unset, and a non-empty file path is turned into attachment bytes
 * through DecomposePemFile.decrypt. EnviarEmailTransac handles one recipient with at most one cc
 * and one bcc, while EnviarMasivoEmailTransac takes parallel name and email arrays.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using sib_api_v3_sdk.Api;
using sib_api_v3_sdk.Client;
using sib_api_v3_sdk.Model;
using Newtonsoft.Json.Linq;

namespace Peldarex.SendinBlue.Modelo
{
    public class SendTransacEmail
    {
        /// <summary>
        /// Adds key under "api-key" to the shared default configuration that both send methods
        /// read, so call it before sending.
        /// </summary>
        public static void main(String key)
        {
            Configuration.Default.AddApiKey("api-key", key);
        }

        /// <summary>
        /// args must hold at least 18 entries: 0–2 sender name, email and id; 3–4 receiver name and
        /// email; 5–6 bcc email and name; 7–8 cc email and name; 9–11 html, text and subject; 12–13
        /// reply-to email and name; 14–15 attachment values; 16 template id; 17 tag. paramsValue
        /// must be at least as long as paramsName.
        /// </summary>
        public static String EnviarEmailTransac(String[] args, String[] paramsName, String[] paramsValue, String filePath, String key)
        {
            // Created without arguments, so it uses whatever key main placed in
            // Configuration.Default.
            var apiInstance = new TransactionalEmailsApi();

            //assignment sender values.
            var sSenderName = args[0];
            var sSenderEmail = args[1];
            // An empty id gives null; otherwise the text must parse as a 64-bit integer, e.g. "42"
            // gives 42, while "abc" throws FormatException before the try below, so the caller
            // gets the exception rather than an "Error" string.
            var sSenderId = args[2] == "" ? (long?)null : Convert.ToInt64(args[2]);
            SendSmtpEmailSender Sender;
            if (sSenderId == null)
            {
                Sender = new SendSmtpEmailSender(sSenderName, sSenderEmail);
            }
            else
            {
                // With an id, name and email are passed as null, so args[0] and args[1] are
                // ignored; e.g. id 42 sends only the id.
                Sender = new SendSmtpEmailSender(null, null, sSenderId);
            }
            //assignment reciever values.
            var sRecieverName = args[3];
            var sRecieverEmail = args[4];
            // Email comes first here and name second, the reverse of their order in args.
            var To = new SendSmtpEmailTo(sRecieverEmail, sRecieverName);
            var ToList = new List<SendSmtpEmailTo>();
            ToList.Add(To);
            //assignment Cc and Bcc
            var bccEmail = args[5] == "" ? null : args[5];
            var bccName = args[6] == "" ? null : args[6];
            List<SendSmtpEmailBcc> listaBcc = new List<SendSmtpEmailBcc>();
            // A null list, not an empty one, is passed when no bcc address is given; a bcc name
            // given alone in args[6] is then dropped.
            if (bccEmail == null)
            {
                listaBcc = null;
            }
            else
            {
                var Bcc = new SendSmtpEmailBcc(bccEmail, bccName);
                listaBcc.Add(Bcc);
            }
            var ccEmail = args[7] == "" ? null : args[7];
            var ccName = args[8] == "" ? null : args[8];
            List<SendSmtpEmailCc> listaCc = new List<SendSmtpEmailCc>();
            if (ccEmail == null)
            {
                listaCc = null;
            }
            else
            {
                var Cc = new SendSmtpEmailCc(ccEmail, ccName);
                listaCc.Add(Cc);
            }
            //assignment HtmlContent, TextContent, Subject values.
            var htmlContent = args[9] == "" ? null : args[9];
            var textContent = args[10] == "" ? null : args[10];
            var subjectContent = args[11] == "" ? null : args[11];
            //assignment ReplyTo values.
            var replyEmail = args[12] == "" ? null : args[12];
            var replyName = args[13] == "" ? null : args[13];
            SendSmtpEmailReplyTo ReplyTo;
            if (replyEmail == null)
            {
                ReplyTo = null;
            }
            else
            {
                ReplyTo = new SendSmtpEmailReplyTo(replyEmail, replyName);
            }
            //assignment Attachment values.
            var byteContent = args[14] == "" ? null : args[14];
            byte[] bytesToInsert;
            // Any non-empty path is read through DecomposePemFile.decrypt, and its text, whether
            // the extracted XML or one of its error strings, is UTF-8 encoded as the attachment
            // content.
            if (filePath == "")
            {
                bytesToInsert = null;
            }
            else
            {
                DecomposePemFile decomposePemFile = new DecomposePemFile();
                string PemFileDecriptado = decomposePemFile.decrypt(filePath);
                bytesToInsert = System.Text.Encoding.UTF8.GetBytes(PemFileDecriptado);
            }
            var stringContent = args[15] == "" ? null : args[15];
            List<SendSmtpEmailAttachment> ListaAttachment = new List<SendSmtpEmailAttachment>();
            // One attachment is added if any of the three values is present; byteContent, the file
            // bytes and stringContent fill the constructor's three slots in that order.
            if (byteContent == null && bytesToInsert == null && stringContent == null)
            {
                ListaAttachment = null;
            }
            else
            {
                var Attachment = new SendSmtpEmailAttachment(byteContent, bytesToInsert, stringContent);
                ListaAttachment.Add(Attachment);
            }
            //assignment headers
            JObject Headers = null;
            //assingment templaateId.
            var templateId = args[16] == "" ? (long?)null : Convert.ToInt64(args[16]);
            //assingment params.
            JObject Params = new JObject();
            // Each name is paired with the value at the same index; a repeated name makes
            // JObject.Add throw, and that also happens outside the try.
            if (paramsName.Length != 0)
            {
                for (int j = 0; j < paramsName.Length; j++)
                {
                    Params.Add(paramsName[j], paramsValue[j]);
                }
            }
            else
            {
                Params = null;
            }
            //assignment tags value.
            var tagsValue = args[17];
            var Tags = new List<string>();
            // The whole of args[17] becomes a single tag; it is not split.
            if (tagsValue == "")
            {
                Tags = null;
            }
            else
            {
                Tags.Add(tagsValue);
            }
            // Only building and sending the request are guarded here; every earlier step throws
            // straight to the caller.
            try
            {
                SendSmtpEmail sendSmtpEmail = new SendSmtpEmail(Sender, ToList, listaBcc, listaCc, htmlContent, textContent, subjectContent, ReplyTo, ListaAttachment, Headers, templateId, Params, Tags);
                CreateSmtpEmail createSmtpEmail = apiInstance.SendTransacEmail(sendSmtpEmail);
                Debug.WriteLine(createSmtpEmail.ToJson());
                Console.WriteLine(createSmtpEmail.ToJson());
                // On success the response is serialized to JSON, written to debug and console
                // output, and returned.
                return createSmtpEmail.ToJson();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                Console.WriteLine(e.Message);
                // The message is appended with no separator, e.g. "Bad Request" gives "ErrorBad
                // Request", so callers can test for the "Error" prefix.
                return "Error" + e.Message;
            }
        }

        /// <summary>
        /// Uses args positions 0–2 and 9–17 as EnviarEmailTransac does; recipients, cc and bcc come
        /// from the parallel arrays instead, and each name array must be at least as long as its
        /// email array.
        /// </summary>
        public static String EnviarMasivoEmailTransac(String[] args, String[] toName, String[] toEmail, String[] ccName, String[] ccEmail, String[] bccName, String[] bccEmail, String[] paramsName, String[] paramsValue, String filePath, String key)
        {
            var apiInstance = new TransactionalEmailsApi();

            //assignment sender values.
            var sSenderName = args[0];
            var sSenderEmail = args[1];
            var sSenderId = args[2] == "" ? (long?)null : Convert.ToInt64(args[2]);
            SendSmtpEmailSender Sender;
            if (sSenderId == null)
            {
                Sender = new SendSmtpEmailSender(sSenderName, sSenderEmail);
            }
            else
            {
                Sender = new SendSmtpEmailSender(null, null, sSenderId);
            }
            //assignment reciever values.
            var ToList = new List<SendSmtpEmailTo>();
            // The loop count follows toEmail, so an empty toEmail yields an empty recipient list.
            var longitud = toEmail.Length;
            for (int i = 0; i < longitud; i++)
            {
                var To = new SendSmtpEmailTo(toEmail[i], toName[i]);
                ToList.Add(To);
            }
            //assignment Bcc values.
            List<SendSmtpEmailBcc> listaBcc = new List<SendSmtpEmailBcc>();
            // Only the first entry decides: if bccEmail[0] is empty no bcc is sent, otherwise
            // every entry is added, later empty ones included. An empty bccEmail array throws
            // IndexOutOfRangeException here.
            if (bccEmail[0] == "")
            {
                listaBcc = null;
            }
            else
            {
                for (int j = 0; j < bccEmail.Length; j++)
                {
                    var Bcc = new SendSmtpEmailBcc(bccEmail[j], bccName[j]);
                    listaBcc.Add(Bcc);
                }
            }
            //assignment cc values.
            List<SendSmtpEmailCc> listaCc = new List<SendSmtpEmailCc>();
            // Same rule as bcc, decided by ccEmail[0] alone.
            if (ccEmail[0] == "")
            {
                listaCc = null;
            }
            else
            {
                for (int j = 0; j < ccEmail.Length; j++)
                {
                    var Cc = new SendSmtpEmailCc(ccEmail[j], ccName[j]);
                    listaCc.Add(Cc);
                }
            }
            //assignment HtmlContent, TextContent, Subject values.
            var htmlContent = args[9] == "" ? null : args[9];
            var textContent = args[10] == "" ? null : args[10];
            var subjectContent = args[11] == "" ? null : args[11];
            //assignment ReplyTo values.
            var replyEmail = args[12] == "" ? null : args[12];
            var replyName = args[13] == "" ? null : args[13];
            SendSmtpEmailReplyTo ReplyTo;
            if (replyEmail == null)
            {
                ReplyTo = null;
            }
            else
            {
                ReplyTo = new SendSmtpEmailReplyTo(replyEmail, replyName);
            }
            //assignment Attachment values.
            var byteContent = args[14] == "" ? null : args[14];
            byte[] bytesToInsert;
            if (filePath == "")
            {
                bytesToInsert = null;
            }
            else
            {
                DecomposePemFile decomposePemFile = new DecomposePemFile();
                // As in the single-recipient method, decrypt's output, including its error text,
                // becomes the attachment bytes.
                string PemFileDecriptado = decomposePemFile.decrypt(filePath);
                bytesToInsert = System.Text.Encoding.UTF8.GetBytes(PemFileDecriptado);
            }
            var stringContent = args[15] == "" ? null : args[15];
            List<SendSmtpEmailAttachment> ListaAttachment = new List<SendSmtpEmailAttachment>();
            if (byteContent == null && bytesToInsert == null && stringContent == null)
            {
                ListaAttachment = null;
            }
            else
            {
                var Attachment = new SendSmtpEmailAttachment(byteContent, bytesToInsert, stringContent);
                ListaAttachment.Add(Attachment);
            }
            //assignment headers
            JObject Headers = null;
            //assingment templaateId.
            var templateId = args[16] == "" ? (long?)null : Convert.ToInt64(args[16]);
            //assingment params.
            JObject Params = new JObject();
            if (paramsName.Length != 0)
            {
                for (int j = 0; j < paramsName.Length; j++)
                {
                    Params.Add(paramsName[j], paramsValue[j]);
                }
            }
            else
            {
                Params = null;
            }
            //assignment tags value.
            var tagsValue = args[17];
            var Tags = new List<string>();
            if (tagsValue == "")
            {
                Tags = null;
            }
            else
            {
                Tags.Add(tagsValue);
            }
            try
            {
                // All recipients, cc and bcc entries go into this one request and a single API
                // call.
                SendSmtpEmail sendSmtpEmail = new SendSmtpEmail(Sender, ToList, listaBcc, listaCc, htmlContent, textContent, subjectContent, ReplyTo, ListaAttachment, Headers, templateId, Params, Tags);
                CreateSmtpEmail createSmtpEmail = apiInstance.SendTransacEmail(sendSmtpEmail);
                Debug.WriteLine(createSmtpEmail.ToJson());
                Console.WriteLine(createSmtpEmail.ToJson());
                return createSmtpEmail.ToJson();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                Console.WriteLine(e.Message);
                // Same "Error" prefix convention as the single-recipient send.
                return "Error" + e.Message;
            }
}
    }
}
