// SMTP sink for runs and tests: the server the program names for e-mail is not reachable here,
// so the MailBee stand-in (stubs/MailBee) sends to this one on 127.0.0.1, which accepts every
// message without logging in and keeps each as a .eml file in the folder given.
//
//   dotnet SmtpSink.dll [--port 2525] [--folder /tmp/camelot-mail]
using System.Buffers;
using SmtpServer;
using SmtpServer.Protocol;
using SmtpServer.Storage;

int port = 2525;
string folder = "/tmp/camelot-mail";
for (int i = 0; i + 1 < args.Length; i += 2)
{
	if (args[i] == "--port") port = int.Parse(args[i + 1]);
	else if (args[i] == "--folder") folder = args[i + 1];
}
Directory.CreateDirectory(folder);

ISmtpServerOptions options = new SmtpServerOptionsBuilder().ServerName("localhost").Endpoint(builder => builder.Endpoint(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, port))).Build();
SmtpServer.ComponentModel.ServiceProvider services = new SmtpServer.ComponentModel.ServiceProvider();
services.Add(new FolderStore(folder));
Console.WriteLine("SMTP sink on 127.0.0.1:" + port + ", messages in " + folder);
await new SmtpServer.SmtpServer(options, services).StartAsync(CancellationToken.None);

/// <summary>Keeps each message as it came, in a file of its own.</summary>
sealed class FolderStore(string folder) : MessageStore
{
	public override async Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
	{
		string file = Path.Combine(folder, DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".eml");
		await using (FileStream stream = File.Create(file))
		{
			foreach (ReadOnlyMemory<byte> memory in buffer)
				await stream.WriteAsync(memory, cancellationToken);
		}
		return SmtpResponse.Ok;
	}
}
