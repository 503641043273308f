// Stand-in for Microsoft SQL Server, which these machines lack. It is a small TDS 7.4 endpoint on
// 127.0.0.1 for the program's System.Data.SqlClient: it accepts any login, and hands every
// statement to MariaDB through MySqlConnector, one MariaDB database per SQL Server database name.
// It covers what the program sends and no more: SQL batches, sp_executesql RPCs, FMTONLY and
// NO_BROWSETABLE for SqlCommandBuilder, USE, sp_databases and attention.
//
//   dotnet SqlServer.dll [--port 1433] [--socket /path/to/mariadb.sock]
using System.Net;
using System.Net.Sockets;

namespace SqlServerStandIn;

public static class Program
{
	public static void Main(string[] args)
	{
		int port = 1433;
		string socket = "/tmp/camelot-mariadb/mysqld.sock";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--port") port = int.Parse(args[i + 1]);
			else if (args[i] == "--socket") socket = args[i + 1];
		}

		string mariaDb = "Server=" + socket + ";Protocol=Unix;User ID=root;Pooling=false;AllowZeroDateTime=false;ConvertZeroDateTime=true;CharacterSet=utf8mb4";
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("SQL Server stand-in on 127.0.0.1," + port + " over MariaDB at " + socket);

		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			new Thread(() => new TdsSession(client, mariaDb).Run()) { IsBackground = true }.Start();
		}
	}
}
