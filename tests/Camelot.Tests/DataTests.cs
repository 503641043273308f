/*
 * Checks the data access helpers against the camelot database, which the constructor selects. A
 * `DataTableAdapter` fills, saves and reloads a table, a `DataMainpulator` runs queries and
 * reports errors, and `NewID` produces numbers. `Stand.Table` creates a table from the given
 * column list and returns its name for the queries.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Milanix.DataComponents.Sql;
using Xunit;

namespace Camelot.Tests
{
	public class DataTests
	{
		public DataTests()
		{
			Stand.Use("camelot");
		}

		[Fact]
		public void AdapterFillUpdateRoundTrip()
		{
			string table = Stand.Table("id VARCHAR(40) NOT NULL PRIMARY KEY, firma VARCHAR(100), kwota DECIMAL(12,2), dodany DATETIME, archiw BIT NOT NULL");
			DataTable rows = new DataTable();
			using (DataTableAdapter adapter = new DataTableAdapter(rows, "select * from " + table))
			{
				adapter.Fill();
				rows.Rows.Add("a", "Łódź Sp. z o.o.", 12.5m, new DateTime(2024, 3, 5, 10, 20, 30), false);
				rows.Rows.Add("b", null, null, DBNull.Value, true);
				// Two added rows give an update count of 2; one change plus one delete again give
				// 2.
				Assert.Equal(2, adapter.Update());

				rows.Rows[0]["kwota"] = 99.99m;
				rows.Rows[1].Delete();
				Assert.Equal(2, adapter.Update());

				// A failed save of a given table reaches the caller when no retry is chosen.
				rows.Rows.Add("a", "powtórzony klucz", null, DBNull.Value, false);
				Assert.Throws<SqlException>(() => adapter.Update(rows));
			}

			// Reloaded into a new table: only row "a" remains, with the changed amount, and the
			// failed duplicate was not stored.
			DataTable read = new DataTable();
			using (DataTableAdapter adapter = new DataTableAdapter(read, "select * from [" + table + "]"))
				adapter.Fill();
			Assert.Single(read.Rows);
			Assert.Equal("Łódź Sp. z o.o.", read.Rows[0]["firma"]);
			Assert.Equal(99.99m, read.Rows[0]["kwota"]);
			Assert.Equal(new DateTime(2024, 3, 5, 10, 20, 30), read.Rows[0]["dodany"]);
			Assert.Equal(false, read.Rows[0]["archiw"]);
		}

		[Fact]
		public void ManipulatorRunsQueriesAndParameters()
		{
			string table = Stand.Table("ID INT NOT NULL PRIMARY KEY, NAZWA NVARCHAR(20)");
			using (DataMainpulator dm = new DataMainpulator())
			{
				Assert.Equal(2, dm.ExecuteNonQuery("INSERT INTO " + table + " VALUES (1,'jeden'),(2,'dwa')"));
				Assert.Equal(2, Convert.ToInt32(dm.ExecuteScalar("SELECT MAX(ID) FROM " + table)));

				using (SqlDataReader reader = dm.ExecuteReader("select NAZWA from " + table + " order by ID"))
				{
					Assert.True(reader.Read());
					Assert.Equal("jeden", reader.GetString(0));
				}

				using (SqlCommand command = new SqlCommand("select NAZWA from " + table + " where ID = @id", dm.Connection))
				{
					command.Parameters.AddWithValue("@id", 2);
					Assert.Equal("dwa", command.ExecuteScalar());
				}

				// The error from the server comes out as `SqlException` and names the missing
				// table.
				SqlException error = Assert.Throws<SqlException>(() => dm.ExecuteNonQuery("select * from no_such_table"));
				Assert.Contains("no_such_table", error.Message);
			}
		}

		[Fact]
		public void NewIdNumbersFromTableAndKIdent()
		{
			// Eight upper-case hex characters give a name no other run uses.
			string name = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
			using (DataMainpulator dm = new DataMainpulator())
			{
				dm.ExecuteNonQuery("CREATE TABLE K_" + name + " (ID INT NOT NULL PRIMARY KEY)");
				// With 41 already in K_<name>, `NewId` returns 42 and records it in K_IDENT under
				// that name.
				dm.ExecuteNonQuery("INSERT INTO K_" + name + " VALUES (41)");
			}

			Assert.Equal(42, NewID.NewId(name, Stand.Use("camelot")));
			using (DataMainpulator dm = new DataMainpulator())
				Assert.Equal(42, Convert.ToInt32(dm.ExecuteScalar("SELECT ID FROM K_IDENT WHERE DATABAZA = '" + name + "'")));
		}
	}
}
