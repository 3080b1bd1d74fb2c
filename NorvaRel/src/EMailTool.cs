/*
 * Sends mail over SMTP with System.Net.Mail. SendEmail calls SendEmailWithAttachment with no
 * attachments. That method builds one MailMessage from the bodies, recipients and attachment
 * streams, then sends it synchronously with the given credentials.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text;
using ZALVITRO.Utilities;

namespace NorvaRel
{
	public static class EMailTool
	{
		public enum RecipientType
		{
			To,
			CC,
			Bcc
		}

		public struct Recipient
		{
			public String Name { get; set; }
			public String EMail { get; set; }
			public RecipientType Type { get; set; }

			private MailAddress _mailAddress;
			public MailAddress MailAddress
			{
				get
				{
					// The address is built on first read, and the MailAddress constructor throws
					// if EMail is not a valid address, so a bad recipient surfaces while the
					// message is assembled.
					return _mailAddress ??
							(
								_mailAddress = new MailAddress(EMail, Name)
							);
				}
			}
		}

		public static void SendEmail(String smtpServer, Int32 smtpPort,
									String smtpUser, String smtpPassword,
									Boolean enableSsl,
									String fromAddress, String fromName, String subject,
									String body, String htmlBody, params Recipient[] recipients)
		{
			SendEmailWithAttachment(smtpServer, smtpPort,
										smtpUser, smtpPassword,
										enableSsl,
										fromAddress, fromName, subject,
										body, htmlBody, new List<TorviviaFileInfo>(), recipients);
		}

		public static void SendEmailWithAttachment(String smtpServer, Int32 smtpPort,
													String smtpUser, String smtpPassword,
													Boolean enableSsl,
													String fromAddress, String fromName, String subject,
													String body, String htmlBody,
													IEnumerable<TorviviaFileInfo> attachments,
													params Recipient[] recipients)
		{
			if (recipients == null)
				throw new ArgumentNullException("recipients");

			// The plain body wins when given; when body is null, the HTML body becomes the main
			// body and IsBodyHtml is set.
			var mailMsg = new MailMessage()
							{
									Subject = subject,
									Body = body ?? htmlBody, IsBodyHtml = body == null,
									From = new MailAddress(fromAddress, fromName),
									BodyEncoding = Encoding.UTF8
							};
			// When both bodies are present, the HTML one is added as an alternate view beside the
			// plain text.
			if ((body != null) && (htmlBody != null))
				mailMsg.AlternateViews.Add(AlternateView.CreateAlternateViewFromString(htmlBody, Encoding.UTF8, "text/html"));

			var foundTo = false;
			foreach (var recipient in recipients)
			{
				switch (recipient.Type)
				{
					case RecipientType.To:
						mailMsg.To.Add(recipient.MailAddress);
						foundTo = true;
						break;
					case RecipientType.CC:
						mailMsg.CC.Add(recipient.MailAddress);
						break;
					case RecipientType.Bcc:
						mailMsg.Bcc.Add(recipient.MailAddress);
						break;
					default:
						throw new NotSupportedValueException<RecipientType>(recipient.Type);
				}
			}
			// At least one To recipient is required, so CC or Bcc alone is rejected before
			// anything is sent.
			if (!foundTo)
				throw new ArgumentException("There must be at least one recipient of type 'To'", "recipients");

			if (attachments != null)
			{
				// Each attachment reads from the caller's open stream and takes its name and media
				// type from the TorviviaFileInfo.
				foreach (var att in attachments)
					mailMsg.Attachments.Add(new Attachment(att.FileStream, att.Name, att.Type));
			}

			var client = new SmtpClient(smtpServer, smtpPort)
							{
									Credentials = new NetworkCredential(smtpUser, smtpPassword),
									EnableSsl = enableSsl
							};
			client.Send(mailMsg);
		}
	}
}
