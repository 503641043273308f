using System;
using System.Linq;
using Milanix.DataComponents;
using Milanix.DataComponents.Sql;
using Milanix.DataComponents.Sql.Connections;

namespace Camelot.Tests
{
	/// <summary>The SQL Server stand-in that stubs/SqlServer/start.sh runs on this machine.</summary>
	public static class Stand
	{
		public static ConnectionSetting Setting(string pDatabase)
		{
			return new ConnectionSetting { DataSource = "127.0.0.1," + (Environment.GetEnvironmentVariable("CAMELOT_SQL_PORT") ?? "1433"), InitialCatalog = pDatabase, UserID = "camelot", Password = "camelot", FriendlyName = "test" };
		}

		/// <summary>Makes the database the program's default connection, as opening an application does.</summary>
		public static string Use(string pDatabase)
		{
			DataComponentsSettings.DefaultConnectionString = Setting(pDatabase).ConnectionString;
			return DataComponentsSettings.DefaultConnectionString;
		}

		/// <summary>Runs a statement on the default connection, values as @p0, @p1...</summary>
		public static void Exec(string pSql, params object[] pValues)
		{
			using (DataMainpulator dm = new DataMainpulator())
			using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(pSql, dm.Connection))
			{
				for (int i = 0; i < pValues.Length; i++)
					command.Parameters.AddWithValue("@p" + i, pValues[i]);
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Opens the clients window from its module node, as the program does, for the account
		/// running the tests made the program user pName (group 0: administrator) of "camelot".
		/// </summary>
		public static Bralerio.PelvaFen.Clients.FClients OpenClients(string pName = "pnowak", int pGroup = 0, string pKsefFolder = "")
		{
			Use("camelot");
			Exec("delete from users");
			Exec("insert into users (id, name, fullname, grupa, windowsidentity) values (@p0, @p1, @p1, @p2, @p3)", Guid.NewGuid().ToString(), pName, pGroup, System.Security.Principal.WindowsIdentity.GetCurrent().Name);
			new Bralerio.PelvaFen.Design.ClientsTreeNode(pKsefFolder).ModuleNode.Run();
			return System.Windows.Forms.Application.OpenForms.OfType<Bralerio.PelvaFen.Clients.FClients>().Single();
		}

		/// <summary>A table of its own for one test.</summary>
		public static string Table(string pDefinition)
		{
			string name = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
			using (DataMainpulator dm = new DataMainpulator())
				dm.ExecuteNonQuery("CREATE TABLE " + name + " (" + pDefinition + ")");
			return name;
		}
	}
}
