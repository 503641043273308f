// Part of the SQL Server stand-in (see Program.cs): one client connection, TDS 7.4 messages in,
// MariaDB statements out.
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServerStandIn;

/// <summary>A column as TDS describes it.</summary>
sealed class Column
{
	public string Name = "";
	public byte Type;
	public int Length;
	public byte Precision, Scale;
	public bool Plp, Identity, Key;
	public string BaseTable = "", BaseColumn = "";
}

sealed class TdsSession
{
	const byte SqlBatch = 0x01, Rpc = 0x03, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
	const byte IntN = 0x26, BitN = 0x68, FltN = 0x6D, DecimalN = 0x6A, NumericN = 0x6C, DateTimeN = 0x6F, GuidN = 0x24, NVarChar = 0xE7, BigVarBinary = 0xA5;
	const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
	const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
	// Latin1_General_CI_AS; strings travel as UTF-16, so it only has to be a valid one.
	static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
	static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);
	static readonly string[] SystemDatabases = { "information_schema", "mysql", "performance_schema", "sys" };

	readonly TcpClient client;
	readonly NetworkStream stream;
	readonly string mariaDb;
	MySqlConnection db;
	/// <summary>
	/// Only a name reported to the client: when the login names no database, the MariaDB connection
	/// is opened with none selected, whereas on SQL Server master is a real database that the
	/// session is in.
	/// </summary>
	string database = "master";
	int packetSize = 4096;
	bool fmtOnly, browse;

	public TdsSession(TcpClient pClient, string pMariaDb)
	{
		this.client = pClient;
		this.stream = pClient.GetStream();
		this.mariaDb = pMariaDb;
	}

	public void Run()
	{
		try
		{
			using (this.client)
			{
				while (true)
				{
					byte[] message = this.ReadMessage(out byte type);
					if (message == null)
						break;
					this.Handle(type, message);
				}
			}
		}
		catch (IOException) { }
		catch (SocketException) { }
		catch (ObjectDisposedException) { }
		catch (Exception e)
		{
			Console.Error.WriteLine(e);
		}
		finally
		{
			this.db?.Dispose();
		}
	}

	byte[] ReadMessage(out byte pType)
	{
		MemoryStream message = new MemoryStream();
		byte[] header = new byte[8];
		while (true)
		{
			pType = 0;
			if (!this.ReadExact(header))
				return null;
			pType = header[0];
			byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
			if (!this.ReadExact(body))
				return null;
			message.Write(body);
			if ((header[1] & 0x01) != 0)
				return message.ToArray();
		}
	}

	bool ReadExact(byte[] pBuffer)
	{
		int read = 0;
		while (read < pBuffer.Length)
		{
			int n = this.stream.Read(pBuffer, read, pBuffer.Length - read);
			if (n == 0)
				return false;
			read += n;
		}
		return true;
	}

	void Send(Tokens pTokens)
	{
		byte[] data = pTokens.ToArray();
		int chunk = this.packetSize - 8, offset = 0;
		byte packetId = 1;
		do
		{
			int length = Math.Min(chunk, data.Length - offset);
			bool last = offset + length >= data.Length;
			byte[] packet = new byte[length + 8];
			packet[0] = 0x04;
			packet[1] = (byte)(last ? 0x01 : 0x00);
			packet[2] = (byte)((length + 8) >> 8);
			packet[3] = (byte)(length + 8);
			packet[6] = packetId++;
			Buffer.BlockCopy(data, offset, packet, 8, length);
			this.stream.Write(packet);
			offset += length;
		}
		while (offset < data.Length);
	}

	void Handle(byte pType, byte[] pMessage)
	{
		Tokens tokens = new Tokens();
		switch (pType)
		{
			case PreLogin:
				this.SendPreLogin();
				return;
			case Login7:
				this.Login(pMessage, tokens);
				break;
			case SqlBatch:
				int headers = BitConverter.ToInt32(pMessage, 0);
				this.Execute(Encoding.Unicode.GetString(pMessage, headers, pMessage.Length - headers), null, Done, tokens);
				break;
			case Rpc:
				this.ExecuteRpc(pMessage, tokens);
				break;
			case Attention:
				// Nothing is cancelled here, unlike SQL Server: each statement runs to its end
				// before the next message is read, so an attention only gets its acknowledging
				// DONE.
				tokens.Done(Done, DoneAttention, 0, 0);
				break;
			default:
				tokens.Error(0, "Nieobsługiwany typ komunikatu TDS: " + pType, 20);
				tokens.Done(Done, DoneError, 0, 0);
				break;
		}
		if (tokens.Length > 0)
			this.Send(tokens);
	}

	void SendPreLogin()
	{
		// VERSION, ENCRYPTION = not supported (so the login comes in the clear), INSTOPT, THREADID, MARS off.
		byte[] data = { 0x0C, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		int[,] options = { { 0, 0, 6 }, { 1, 6, 1 }, { 2, 7, 1 }, { 3, 8, 4 }, { 4, 12, 1 } };
		Tokens tokens = new Tokens();
		int start = options.GetLength(0) * 5 + 1;
		for (int i = 0; i < options.GetLength(0); i++)
		{
			tokens.Byte((byte)options[i, 0]);
			tokens.BigEndian((ushort)(start + options[i, 1]));
			tokens.BigEndian((ushort)options[i, 2]);
		}
		tokens.Byte(0xFF);
		tokens.Bytes(data);
		this.Send(tokens);
	}

	/// <summary>
	/// Every login is accepted without reading its user name or password, where SQL Server would
	/// check them; only the requested packet size and the database name are taken from the LOGIN7
	/// record.
	/// </summary>
	void Login(byte[] pMessage, Tokens pTokens)
	{
		int requestedPacketSize = BitConverter.ToInt32(pMessage, 8);
		string requested = Encoding.Unicode.GetString(pMessage, BitConverter.ToUInt16(pMessage, 68), BitConverter.ToUInt16(pMessage, 70) * 2);
		try
		{
			this.db = new MySqlConnection(this.mariaDb + (requested.Length > 0 ? ";Database=" + requested : ""));
			this.db.Open();
		}
		catch (MySqlException e)
		{
			pTokens.Error(4060, "Cannot open database \"" + requested + "\" requested by the login. The login failed. (" + e.Message + ")", 11);
			pTokens.Done(Done, DoneError, 0, 0);
			return;
		}
		if (requested.Length > 0)
			this.database = requested;

		pTokens.EnvChange(1, this.database, "master");
		pTokens.Byte(0xE3);
		pTokens.UShort((ushort)(3 + Collation.Length));
		pTokens.Byte(7);
		pTokens.Byte((byte)Collation.Length);
		pTokens.Bytes(Collation);
		pTokens.Byte(0);
		// LOGINACK: SQL_TSQL, TDS 7.4, "Microsoft SQL Server" 12.0.2000.
		Tokens ack = new Tokens();
		ack.Byte(1);
		ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
		ack.BVarChar("Microsoft SQL Server");
		ack.Bytes(new byte[] { 12, 0, 0x07, 0xD0 });
		pTokens.Byte(0xAD);
		pTokens.UShort((ushort)ack.Length);
		pTokens.Bytes(ack.ToArray());
		pTokens.EnvChange(4, requestedPacketSize.ToString(CultureInfo.InvariantCulture), "4096");
		pTokens.Done(Done, 0, 0, 0);
		// The reply above still travels in 4096-byte packets; what follows uses the new size.
		this.Send(pTokens);
		pTokens.Clear();
		this.packetSize = requestedPacketSize;
	}

	void ExecuteRpc(byte[] pMessage, Tokens pTokens)
	{
		int pos = BitConverter.ToInt32(pMessage, 0);
		int nameLength = BitConverter.ToUInt16(pMessage, pos);
		pos += 2;
		string procedure;
		if (nameLength == 0xFFFF)
		{
			procedure = BitConverter.ToUInt16(pMessage, pos) == 10 ? "sp_executesql" : "#" + BitConverter.ToUInt16(pMessage, pos);
			pos += 2;
		}
		else
		{
			procedure = Encoding.Unicode.GetString(pMessage, pos, nameLength * 2);
			pos += nameLength * 2;
		}
		pos += 2;

		List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
		bool failed;
		try
		{
			while (pos < pMessage.Length && pMessage[pos] != 0x80 && pMessage[pos] != 0xFF)
			{
				int length = pMessage[pos++];
				string name = Encoding.Unicode.GetString(pMessage, pos, length * 2);
				pos += length * 2 + 1;
				parameters.Add(new KeyValuePair<string, object>(name, ReadValue(pMessage, ref pos)));
			}

			// Only sp_executesql is run; any other procedure, even one that exists in the MariaDB
			// database, gets error 2812, which SQL Server gives only for a procedure it cannot
			// find.
			if (!procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || parameters.Count == 0)
				throw new NotSupportedException("Could not find stored procedure '" + procedure + "'.");

			// The second parameter, sp_executesql's list of parameter declarations, is skipped:
			// MariaDB gets the values with the types they were decoded to, not the declared SQL
			// types SQL Server would apply.
			failed = !this.Execute((string)parameters[0].Value, parameters.Skip(2).ToList(), DoneInProc, pTokens);
		}
		catch (NotSupportedException e)
		{
			pTokens.Error(2812, e.Message, 16);
			failed = true;
		}
		pTokens.Byte(0x79);
		pTokens.Int(failed ? -6 : 0);
		pTokens.Done(DoneProc, (ushort)(failed ? DoneError : 0), 0, 0);
	}

	/// <summary>Runs a batch statement by statement; false when one failed (the rest is skipped).</summary>
	bool Execute(string pBatch, List<KeyValuePair<string, object>> pParameters, byte pDoneToken, Tokens pTokens)
	{
		// SqlCommandBuilder's schema batch puts the trailing SETs right after the query, without ';'.
		pBatch = Regex.Replace(pBatch, @"\bSET\s+(FMTONLY|NO_BROWSETABLE)\s+(ON|OFF)\b", ";$0", RegexOptions.IgnoreCase);
		bool ok = true;
		// Statements are found by splitting the text at semicolons rather than by parsing T-SQL as
		// SQL Server does, and each one goes to MariaDB on its own.
		foreach (string statement in Split(pBatch))
		{
			if (!(ok = this.ExecuteStatement(statement, pParameters, pDoneToken, pTokens)))
				break;
		}
		if (pTokens.LastDone < 0)
			pTokens.Done(pDoneToken, DoneMore, 0, 0);
		// The last DONE of a batch says that nothing follows; an RPC ends with DONEPROC instead.
		if (pDoneToken == Done)
			pTokens.ClearLastDoneMore();
		return ok;
	}

	bool ExecuteStatement(string pStatement, List<KeyValuePair<string, object>> pParameters, byte pDoneToken, Tokens pTokens)
	{
		Match set = Regex.Match(pStatement, @"^SET\s+(FMTONLY|NO_BROWSETABLE)\s+(ON|OFF)$", RegexOptions.IgnoreCase);
		if (set.Success)
		{
			bool on = set.Groups[2].Value.Equals("ON", StringComparison.OrdinalIgnoreCase);
			if (set.Groups[1].Value.Equals("FMTONLY", StringComparison.OrdinalIgnoreCase)) this.fmtOnly = on;
			else this.browse = on;
		}
		// Every other SET is answered with a bare DONE and changes nothing, where SQL Server would
		// apply the option to the session.
		if (Regex.IsMatch(pStatement, @"^SET\s", RegexOptions.IgnoreCase))
		{
			pTokens.Done(pDoneToken, DoneMore, 0, 0);
			return true;
		}

		Match use = Regex.Match(pStatement, @"^USE\s+\[?([^\]\s]+)\]?$", RegexOptions.IgnoreCase);
		if (use.Success)
		{
			try
			{
				this.db.ChangeDatabase(use.Groups[1].Value);
			}
			catch (MySqlException)
			{
				pTokens.Error(911, "Database '" + use.Groups[1].Value + "' does not exist. Make sure that the name is entered correctly.", 16);
				pTokens.Done(pDoneToken, DoneMore | DoneError, 0, 0);
				return false;
			}
			pTokens.EnvChange(1, use.Groups[1].Value, this.database);
			this.database = use.Groups[1].Value;
			pTokens.Done(pDoneToken, DoneMore, 0, 0);
			return true;
		}

		if (Regex.IsMatch(pStatement, @"^(EXEC(UTE)?\s+)?sp_databases$", RegexOptions.IgnoreCase))
		{
			this.Databases(pDoneToken, pTokens);
			return true;
		}

		string verb = Regex.Match(pStatement, @"^\w+").Value.ToUpperInvariant();
		ushort command = verb == "SELECT" ? (ushort)0xC1 : verb == "INSERT" ? (ushort)0xC3 : verb == "DELETE" ? (ushort)0xC4 : verb == "UPDATE" ? (ushort)0xC5 : (ushort)0;
		// Under FMTONLY a SELECT still runs on MariaDB and only its rows are left unread, while
		// SQL Server returns just the metadata without running it.
		if (this.fmtOnly && command != 0xC1)
		{
			pTokens.Done(pDoneToken, DoneMore, 0, 0);
			return true;
		}

		try
		{
			using MySqlCommand mySqlCommand = new MySqlCommand(Translate(pStatement), this.db);
			if (pParameters != null)
			{
				foreach (KeyValuePair<string, object> parameter in pParameters)
					mySqlCommand.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
			}

			using MySqlDataReader reader = mySqlCommand.ExecuteReader();
			bool results = false;
			do
			{
				if (reader.FieldCount == 0)
					continue;
				results = true;
				List<Column> columns = reader.GetColumnSchema().Select(Map).ToList();
				pTokens.ColumnMetadata(columns);
				if (this.browse)
					pTokens.BrowseInfo(columns);
				long rows = 0;
				object[] values = new object[columns.Count];
				while (!this.fmtOnly && reader.Read())
				{
					reader.GetValues(values);
					pTokens.Row(columns, values);
					rows++;
				}
				pTokens.Done(pDoneToken, DoneMore | DoneCount, 0xC1, rows);
			}
			while (reader.NextResult());

			if (!results)
				pTokens.Done(pDoneToken, DoneMore | DoneCount, command, Math.Max(0, reader.RecordsAffected));
			return true;
		}
		catch (MySqlException e)
		{
			// Errors carry 50000 plus MariaDB's error number and MariaDB's message, not SQL
			// Server's own numbers and texts, so client code that tests for SQL Server error
			// numbers sees other values.
			pTokens.Error(50000 + e.Number, e.Message, 16);
			pTokens.Done(pDoneToken, DoneMore | DoneError, command, 0);
			return false;
		}
	}

	void Databases(byte pDoneToken, Tokens pTokens)
	{
		List<Column> columns = new List<Column>
		{
			new Column { Name = "DATABASE_NAME", Type = NVarChar, Length = 256 },
			new Column { Name = "DATABASE_SIZE", Type = IntN, Length = 4 },
			new Column { Name = "REMARKS", Type = NVarChar, Length = 508 }
		};
		List<string> names = new List<string>();
		using (MySqlCommand command = new MySqlCommand("SHOW DATABASES", this.db))
		using (MySqlDataReader reader = command.ExecuteReader())
		{
			while (reader.Read())
			{
				if (!SystemDatabases.Contains(reader.GetString(0)))
					names.Add(reader.GetString(0));
			}
		}
		pTokens.ColumnMetadata(columns);
		foreach (string name in names)
			pTokens.Row(columns, new object[] { name, 0, null });
		pTokens.Done(pDoneToken, DoneMore | DoneCount, 0xC1, names.Count);
	}

	/// <summary>Splits a batch at ';' outside quotes and brackets.</summary>
	static List<string> Split(string pBatch)
	{
		List<string> statements = new List<string>();
		StringBuilder current = new StringBuilder();
		char quote = '\0';
		foreach (char c in pBatch)
		{
			if (quote != '\0')
			{
				if (c == quote) quote = '\0';
			}
			else if (c == '\'') quote = '\'';
			else if (c == '[') quote = ']';
			else if (c == ';')
			{
				statements.Add(current.ToString().Trim());
				current.Clear();
				continue;
			}
			current.Append(c);
		}
		statements.Add(current.ToString().Trim());
		return statements.Where(s => s.Length > 0).ToList();
	}

	/// <summary>T-SQL to MariaDB: [name] identifiers become `name`.</summary>
	static string Translate(string pStatement)
	{
		// Only bracketed identifiers are rewritten; keywords and functions particular to T-SQL
		// reach MariaDB unchanged.
		StringBuilder result = new StringBuilder();
		bool inString = false, inName = false;
		foreach (char c in pStatement)
		{
			if (inString) { if (c == '\'') inString = false; result.Append(c); }
			else if (inName) { if (c == ']') { inName = false; result.Append('`'); } else result.Append(c == '`' ? "``" : c.ToString()); }
			else if (c == '\'') { inString = true; result.Append(c); }
			else if (c == '[') { inName = true; result.Append('`'); }
			else result.Append(c);
		}
		return result.ToString();
	}

	static Column Map(DbColumn pColumn)
	{
		Column column = new Column
		{
			Name = pColumn.ColumnName ?? "",
			Identity = pColumn.IsAutoIncrement ?? false,
			Key = pColumn.IsKey ?? false,
			BaseTable = pColumn.BaseTableName ?? "",
			BaseColumn = pColumn.BaseColumnName ?? ""
		};
		Type type = pColumn.DataType;
		int size = pColumn.ColumnSize ?? -1;
		if (type == typeof(bool) || (pColumn.DataTypeName == "BIT" && size == 1)) { column.Type = BitN; column.Length = 1; }
		else if (type == typeof(byte)) { column.Type = IntN; column.Length = 1; }
		else if (type == typeof(sbyte) || type == typeof(short)) { column.Type = IntN; column.Length = 2; }
		else if (type == typeof(ushort) || type == typeof(int)) { column.Type = IntN; column.Length = 4; }
		else if (type == typeof(uint) || type == typeof(long) || type == typeof(ulong)) { column.Type = IntN; column.Length = 8; }
		else if (type == typeof(float)) { column.Type = FltN; column.Length = 4; }
		else if (type == typeof(double)) { column.Type = FltN; column.Length = 8; }
		else if (type == typeof(decimal))
		{
			column.Type = DecimalN;
			column.Length = 17;
			column.Precision = (byte)Math.Min(38, Math.Max(1, pColumn.NumericPrecision ?? 18));
			column.Scale = (byte)Math.Min(column.Precision, pColumn.NumericScale ?? 0);
		}
		else if (type == typeof(DateTime)) { column.Type = DateTimeN; column.Length = 8; }
		else if (type == typeof(Guid)) { column.Type = GuidN; column.Length = 16; }
		else if (type == typeof(byte[])) { column.Type = BigVarBinary; column.Plp = size <= 0 || size > 8000; column.Length = column.Plp ? 0xFFFF : size; }
		else { column.Type = NVarChar; column.Plp = size <= 0 || size > 4000; column.Length = column.Plp ? 0xFFFF : size * 2; }
		return column;
	}

	/// <summary>An RPC parameter's value after its TYPE_INFO, in the types SqlClient sends for the program's values.</summary>
	static object ReadValue(byte[] pMessage, ref int pPos)
	{
		byte type = pMessage[pPos++];
		switch (type)
		{
			case IntN:
			case BitN:
			case FltN:
			case DateTimeN:
			case GuidN:
			{
				pPos++;
				int length = pMessage[pPos++];
				int at = pPos;
				pPos += length;
				if (length == 0)
					return null;
				switch (type)
				{
					case IntN: return length == 1 ? pMessage[at] : length == 2 ? BitConverter.ToInt16(pMessage, at) : length == 4 ? BitConverter.ToInt32(pMessage, at) : (object)BitConverter.ToInt64(pMessage, at);
					case BitN: return pMessage[at] != 0;
					case FltN: return length == 4 ? BitConverter.ToSingle(pMessage, at) : (object)BitConverter.ToDouble(pMessage, at);
					case GuidN: return new Guid(new ReadOnlySpan<byte>(pMessage, at, 16));
					default: return SqlEpoch.AddDays(BitConverter.ToInt32(pMessage, at)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(pMessage, at + 4) / 0.3));
				}
			}
			case DecimalN:
			case NumericN:
			{
				pPos++;
				byte precision = pMessage[pPos++], scale = pMessage[pPos++];
				int length = pMessage[pPos++];
				if (length == 0)
					return null;
				byte[] magnitude = new byte[16];
				Buffer.BlockCopy(pMessage, pPos + 1, magnitude, 0, length - 1);
				int[] data = { BitConverter.ToInt32(magnitude, 0), BitConverter.ToInt32(magnitude, 4), BitConverter.ToInt32(magnitude, 8), BitConverter.ToInt32(magnitude, 12) };
				bool positive = pMessage[pPos] == 1;
				pPos += length;
				return new SqlDecimal(precision, scale, positive, data).Value;
			}
			case NVarChar:
			case BigVarBinary:
			{
				int max = BitConverter.ToUInt16(pMessage, pPos);
				pPos += type == NVarChar ? 7 : 2;
				byte[] bytes = ReadBytes(pMessage, ref pPos, max == 0xFFFF);
				return bytes == null || type == BigVarBinary ? bytes : Encoding.Unicode.GetString(bytes);
			}
			default:
				throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
		}
	}

	static byte[] ReadBytes(byte[] pMessage, ref int pPos, bool pPlp)
	{
		if (!pPlp)
		{
			int length = BitConverter.ToUInt16(pMessage, pPos);
			pPos += 2;
			if (length == 0xFFFF)
				return null;
			pPos += length;
			return pMessage.AsSpan(pPos - length, length).ToArray();
		}
		ulong total = BitConverter.ToUInt64(pMessage, pPos);
		pPos += 8;
		if (total == ulong.MaxValue)
			return null;
		MemoryStream data = new MemoryStream();
		while (true)
		{
			int chunk = BitConverter.ToInt32(pMessage, pPos);
			pPos += 4;
			if (chunk == 0)
				return data.ToArray();
			data.Write(pMessage, pPos, chunk);
			pPos += chunk;
		}
	}

	/// <summary>The reply being built: TDS tokens in little-endian order.</summary>
	sealed class Tokens
	{
		readonly MemoryStream data = new MemoryStream();
		public int LastDone = -1;

		public int Length => (int)this.data.Length;
		public byte[] ToArray() => this.data.ToArray();
		public void Clear() { this.data.SetLength(0); this.LastDone = -1; }
		public void Byte(byte pValue) => this.data.WriteByte(pValue);
		public void Bytes(byte[] pValue) => this.data.Write(pValue);
		public void UShort(ushort pValue) => this.Bytes(BitConverter.GetBytes(pValue));
		public void Int(int pValue) => this.Bytes(BitConverter.GetBytes(pValue));
		public void BigEndian(ushort pValue) { this.Byte((byte)(pValue >> 8)); this.Byte((byte)pValue); }
		public void BVarChar(string pValue) { this.Byte((byte)pValue.Length); this.Bytes(Encoding.Unicode.GetBytes(pValue)); }
		public void USVarChar(string pValue) { this.UShort((ushort)pValue.Length); this.Bytes(Encoding.Unicode.GetBytes(pValue)); }

		public void Done(byte pToken, ushort pStatus, ushort pCommand, long pRows)
		{
			this.Byte(pToken);
			this.LastDone = this.Length;
			this.UShort(pStatus);
			this.UShort(pCommand);
			this.Bytes(BitConverter.GetBytes(pRows));
		}

		public void ClearLastDoneMore()
		{
			byte[] buffer = this.data.GetBuffer();
			buffer[this.LastDone] &= unchecked((byte)~DoneMore);
		}

		public void EnvChange(byte pType, string pNew, string pOld)
		{
			this.Byte(0xE3);
			this.UShort((ushort)(3 + 2 * (pNew.Length + pOld.Length)));
			this.Byte(pType);
			this.BVarChar(pNew);
			this.BVarChar(pOld);
		}

		public void Error(int pNumber, string pMessage, byte pClass)
		{
			if (pMessage.Length > 4000)
				pMessage = pMessage.Substring(0, 4000);
			Tokens body = new Tokens();
			body.Int(pNumber);
			body.Byte(1);
			body.Byte(pClass);
			body.USVarChar(pMessage);
			body.BVarChar("camelot-sqlserver");
			body.BVarChar("");
			body.Int(1);
			this.Byte(0xAA);
			this.UShort((ushort)body.Length);
			this.Bytes(body.ToArray());
		}

		public void ColumnMetadata(List<Column> pColumns)
		{
			this.Byte(0x81);
			this.UShort((ushort)pColumns.Count);
			foreach (Column column in pColumns)
			{
				this.Int(0);
				// Always nullable: SqlClient reads the N-types (INTN, FLTN, ...) of a NOT NULL column as
				// the fixed ones, which these rows are not. Updatability "unknown" (not read-only), identity.
				this.UShort((ushort)(0x01 | 0x08 | (column.Identity ? 0x10 : 0)));
				this.Byte(column.Type);
				switch (column.Type)
				{
					case NVarChar:
						this.UShort((ushort)column.Length);
						this.Bytes(Collation);
						break;
					case BigVarBinary:
						this.UShort((ushort)column.Length);
						break;
					case DecimalN:
						this.Byte((byte)column.Length);
						this.Byte(column.Precision);
						this.Byte(column.Scale);
						break;
					default:
						this.Byte((byte)column.Length);
						break;
				}
				this.BVarChar(column.Name);
			}
		}

		/// <summary>TABNAME and COLINFO, as NO_BROWSETABLE asks: base table, base column, key.</summary>
		public void BrowseInfo(List<Column> pColumns)
		{
			List<string> tables = pColumns.Select(c => c.BaseTable).Where(t => t.Length > 0).Distinct().ToList();
			Tokens names = new Tokens();
			foreach (string table in tables)
			{
				names.Byte(1);
				names.USVarChar(table);
			}
			this.Byte(0xA4);
			this.UShort((ushort)names.Length);
			this.Bytes(names.ToArray());

			Tokens info = new Tokens();
			for (int i = 0; i < pColumns.Count; i++)
			{
				Column column = pColumns[i];
				int table = tables.IndexOf(column.BaseTable) + 1;
				bool renamed = table > 0 && column.BaseColumn.Length > 0 && column.BaseColumn != column.Name;
				info.Byte((byte)(i + 1));
				info.Byte((byte)table);
				info.Byte((byte)((table == 0 ? 0x04 : 0) | (column.Key ? 0x08 : 0) | (renamed ? 0x20 : 0)));
				if (renamed)
					info.BVarChar(column.BaseColumn);
			}
			this.Byte(0xA5);
			this.UShort((ushort)info.Length);
			this.Bytes(info.ToArray());
		}

		public void Row(List<Column> pColumns, object[] pValues)
		{
			this.Byte(0xD1);
			for (int i = 0; i < pColumns.Count; i++)
			{
				Column column = pColumns[i];
				object value = pValues[i] is DBNull ? null : pValues[i];
				if (column.Type == NVarChar || column.Type == BigVarBinary)
				{
					byte[] bytes = value == null ? null : value is byte[] raw ? raw : Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
					if (column.Plp)
					{
						this.Bytes(BitConverter.GetBytes(bytes == null ? ulong.MaxValue : (ulong)bytes.Length));
						if (bytes == null)
							continue;
						if (bytes.Length > 0)
						{
							this.Int(bytes.Length);
							this.Bytes(bytes);
						}
						this.Int(0);
					}
					else
					{
						this.UShort(bytes == null ? (ushort)0xFFFF : (ushort)bytes.Length);
						if (bytes != null)
							this.Bytes(bytes);
					}
					continue;
				}
				if (value == null)
				{
					this.Byte(0);
					continue;
				}
				this.Byte((byte)column.Length);
				switch (column.Type)
				{
					case IntN:
						this.Bytes(BitConverter.GetBytes(Convert.ToInt64(value, CultureInfo.InvariantCulture)).AsSpan(0, column.Length).ToArray());
						break;
					case BitN:
						this.Byte((byte)(Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? 1 : 0));
						break;
					case FltN:
						this.Bytes(column.Length == 4 ? BitConverter.GetBytes(Convert.ToSingle(value, CultureInfo.InvariantCulture)) : BitConverter.GetBytes(Convert.ToDouble(value, CultureInfo.InvariantCulture)));
						break;
					case DecimalN:
						SqlDecimal d = SqlDecimal.ConvertToPrecScale(new SqlDecimal(Convert.ToDecimal(value, CultureInfo.InvariantCulture)), column.Precision, column.Scale);
						this.Byte((byte)(d.IsPositive ? 1 : 0));
						foreach (int part in d.Data)
							this.Int(part);
						break;
					case DateTimeN:
						DateTime t = (DateTime)value;
						int days = (t.Date - SqlEpoch).Days;
						long ticks = (long)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3);
						if (ticks >= 300L * 86400) { days++; ticks = 0; }
						this.Int(days);
						this.Bytes(BitConverter.GetBytes((uint)ticks));
						break;
					case GuidN:
						this.Bytes(((Guid)value).ToByteArray());
						break;
				}
			}
		}
	}
}
