// Stand-in for the e-mail service's .NET SDK (sib_api_v3_sdk) and its v3 API server, which are
// not to be had here: instead of sending, it writes each e-mail's JSON body into the outbox folder
// named by SIB_OUTBOX (default: outbox under the current directory).
using System;
using System.IO;
using sib_api_v3_sdk.Client;
using sib_api_v3_sdk.Model;

namespace sib_api_v3_sdk.Api
{
    public class TransactionalEmailsApi
    {
        public CreateSmtpEmail SendTransacEmail(SendSmtpEmail sendSmtpEmail)
        {
            string key;
            if (!Configuration.Default.ApiKey.TryGetValue("api-key", out key) || string.IsNullOrEmpty(key))
            {
                throw new ApiException(401, "Error calling SendTransacEmail: the api-key is missing");
            }
            var outbox = Environment.GetEnvironmentVariable("SIB_OUTBOX") ?? "outbox";
            Directory.CreateDirectory(outbox);
            var createSmtpEmail = new CreateSmtpEmail(Guid.NewGuid().ToString("N"));
            File.WriteAllText(Path.Combine(outbox, createSmtpEmail.MessageId + ".json"), sendSmtpEmail.ToJson());
            return createSmtpEmail;
        }
    }
}
