// Stand-in for the MailBee.NET SMTP component, which no package registry serves: a small working
// replacement with only the members the program calls, handing on to MailKit to build and send
// the message. The appSettings key "MailBee.SmtpServer" (host:port) of the program's config, when
// set, sends every message to that server instead, in the clear and without logging in (an SMTP
// sink on this machine for runs and tests).
using System;
using System.Collections.Generic;
using System.Configuration;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

namespace MailBee
{
	/// <summary>Metody logowania do serwera SMTP (flagi).</summary>
	[Flags]
	public enum AuthenticationMethods
	{
		None = 0
	}
}

namespace MailBee.Security
{
	/// <summary>Kiedy połączenie przechodzi na SSL/TLS.</summary>
	public enum SslStartupMode
	{
		Manual,
		OnConnect
	}

	/// <summary>Protokół SSL/TLS.</summary>
	public enum SecurityProtocol
	{
		Auto,
		Tls12
	}
}

namespace MailBee.Mime
{
	/// <summary>Priorytet wiadomości.</summary>
	public enum MailPriority
	{
		Normal,
		High
	}
}

namespace MailBee.SmtpMail
{
	/// <summary>Adres e-mail.</summary>
	public class EmailAddress
	{
		public string Email { get; set; }
	}

	/// <summary>Nagłówki wiadomości poza adresami.</summary>
	public class MailMessage
	{
		public MailBee.Mime.MailPriority Priority { get; set; }
	}

	/// <summary>Serwer SMTP z danymi logowania.</summary>
	public class SmtpServer
	{
		public SmtpServer(string pName, string pAccountName, string pPassword)
		{
			this.Name = pName;
			this.AccountName = pAccountName;
			this.Password = pPassword;
		}

		public string Name { get; }
		public string AccountName { get; }
		public string Password { get; }
		public MailBee.AuthenticationMethods AuthMethods { get; set; }
		public MailBee.Security.SslStartupMode SslMode { get; set; }
		public MailBee.Security.SecurityProtocol SslProtocol { get; set; }
		/// <summary>Port; 0 - domyślny dla SslMode (465 przy OnConnect, inaczej 25).</summary>
		public int Port { get; set; }
	}

	/// <summary>Wysyłka jednej wiadomości przez pierwszy serwer z SmtpServers.</summary>
	public class Smtp
	{
		private readonly List<string> attachments = new List<string>();

		public List<SmtpServer> SmtpServers { get; } = new List<SmtpServer>();
		public EmailAddress From { get; } = new EmailAddress();
		public List<string> To { get; } = new List<string>();
		public string Subject { get; set; }
		public MailMessage Message { get; } = new MailMessage();
		public string BodyHtmlText { get; set; }

		public void AddAttachment(string pFileName)
		{
			this.attachments.Add(pFileName);
		}

		/// <summary>Wysyła wiadomość; false, gdy się nie udało.</summary>
		public bool Send()
		{
			MimeMessage message = new MimeMessage();
			message.From.Add(MailboxAddress.Parse(this.From.Email));
			foreach (string to in this.To)
				message.To.Add(MailboxAddress.Parse(to));
			message.Subject = this.Subject ?? string.Empty;
			if (this.Message.Priority == MailBee.Mime.MailPriority.High)
				message.Priority = MessagePriority.Urgent;
			BodyBuilder body = new BodyBuilder { HtmlBody = this.BodyHtmlText };
			// The attachment is named after its file; the program's paths may use '\' as separator.
			foreach (string attachment in this.attachments)
				body.Attachments.Add(attachment.Substring(attachment.LastIndexOfAny(new[] { '/', '\\' }) + 1), System.IO.File.ReadAllBytes(attachment));
			message.Body = body.ToMessageBody();

			SmtpServer server = this.SmtpServers[0];
			string sink = ConfigurationManager.AppSettings["MailBee.SmtpServer"];
			try
			{
				using (SmtpClient client = new SmtpClient())
				{
					if (!string.IsNullOrEmpty(sink))
					{
						string[] hostPort = sink.Split(':');
						client.Connect(hostPort[0], int.Parse(hostPort[1]), SecureSocketOptions.None);
					}
					else
					{
						bool onConnect = server.SslMode == MailBee.Security.SslStartupMode.OnConnect;
						client.Connect(server.Name, server.Port != 0 ? server.Port : onConnect ? 465 : 25, onConnect ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.Auto);
						if (!string.IsNullOrEmpty(server.AccountName))
							client.Authenticate(server.AccountName, server.Password);
					}
					client.Send(message);
					client.Disconnect(true);
				}
				return true;
			}
			catch (Exception ex) when (ex is System.IO.IOException || ex is System.Net.Sockets.SocketException || ex is MailKit.ProtocolException || ex is MailKit.CommandException || ex is AuthenticationException)
			{
				return false;
			}
		}
	}
}
