// Stand-in for the e-mail service's .NET SDK (sib_api_v3_sdk) and its v3 API server, which are
// not to be had here: only what src/ calls, with the real SDK's argument orders.
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace sib_api_v3_sdk.Model
{
    internal static class Json
    {
        // The v3 API's JSON: camelCase names, nulls left out, byte[] as Base64.
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            NullValueHandling = NullValueHandling.Ignore,
            Formatting = Formatting.Indented
        };
    }

    public class SendSmtpEmailSender
    {
        public SendSmtpEmailSender(string name = null, string email = null, long? id = null)
        {
            Name = name;
            Email = email;
            Id = id;
        }

        public string Name { get; }
        public string Email { get; }
        public long? Id { get; }
    }

    public abstract class SendSmtpEmailAddress
    {
        /// <summary>
        /// This stub accepts a null email, unlike the SDK's generated recipient models (To, Cc,
        /// Bcc, ReplyTo), whose constructors throw InvalidDataException when email is null.
        /// </summary>
        protected SendSmtpEmailAddress(string email, string name)
        {
            Email = email;
            Name = name;
        }

        public string Email { get; }
        public string Name { get; }
    }

    public class SendSmtpEmailTo : SendSmtpEmailAddress
    {
        public SendSmtpEmailTo(string email = null, string name = null) : base(email, name) { }
    }

    public class SendSmtpEmailCc : SendSmtpEmailAddress
    {
        public SendSmtpEmailCc(string email = null, string name = null) : base(email, name) { }
    }

    public class SendSmtpEmailBcc : SendSmtpEmailAddress
    {
        public SendSmtpEmailBcc(string email = null, string name = null) : base(email, name) { }
    }

    public class SendSmtpEmailReplyTo : SendSmtpEmailAddress
    {
        public SendSmtpEmailReplyTo(string email = null, string name = null) : base(email, name) { }
    }

    public class SendSmtpEmailAttachment
    {
        public SendSmtpEmailAttachment(string url = null, byte[] content = null, string name = null)
        {
            Url = url;
            Content = content;
            Name = name;
        }

        public string Url { get; }
        public byte[] Content { get; }
        public string Name { get; }
    }

    public class SendSmtpEmail
    {
        public SendSmtpEmail(SendSmtpEmailSender sender = null, List<SendSmtpEmailTo> to = null, List<SendSmtpEmailBcc> bcc = null, List<SendSmtpEmailCc> cc = null, string htmlContent = null, string textContent = null, string subject = null, SendSmtpEmailReplyTo replyTo = null, List<SendSmtpEmailAttachment> attachment = null, object headers = null, long? templateId = null, object _params = null, List<string> tags = null)
        {
            Sender = sender;
            To = to;
            Bcc = bcc;
            Cc = cc;
            HtmlContent = htmlContent;
            TextContent = textContent;
            Subject = subject;
            ReplyTo = replyTo;
            Attachment = attachment;
            Headers = headers;
            TemplateId = templateId;
            Params = _params;
            Tags = tags;
        }

        public SendSmtpEmailSender Sender { get; }
        public List<SendSmtpEmailTo> To { get; }
        public List<SendSmtpEmailBcc> Bcc { get; }
        public List<SendSmtpEmailCc> Cc { get; }
        public string HtmlContent { get; }
        public string TextContent { get; }
        public string Subject { get; }
        public SendSmtpEmailReplyTo ReplyTo { get; }
        public List<SendSmtpEmailAttachment> Attachment { get; }
        public object Headers { get; }
        public long? TemplateId { get; }
        public object Params { get; }
        public List<string> Tags { get; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, Json.Settings);
        }
    }

    public class CreateSmtpEmail
    {
        public CreateSmtpEmail(string messageId = null)
        {
            MessageId = messageId;
        }

        public string MessageId { get; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, Json.Settings);
        }
    }
}
