// Stand-in for SQL Server, where none can be had. It listens on 127.0.0.1:1433 and speaks only the
// part of TDS that Mono's managed System.Data.SqlClient uses for Migracao: PRELOGIN (no
// encryption), LOGIN7, SQL batches and sp_executesql calls with NVARCHAR parameters. Each
// statement runs for real on SQLite, in the database file named on the command line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServer
{
    static class Program
    {
        static string connectionString;

        /// <summary>Arguments: the schema file (T-SQL), then the database file.</summary>
        static void Main(string[] args)
        {
            connectionString = "Data Source=" + args[1] + ";Version=3;Default Timeout=30";
            SqliteFunction.RegisterFunction(typeof(GetDate));
            if (!File.Exists(args[1]))
            {
                using (var db = new SqliteConnection(connectionString))
                using (var cmd = new SqliteCommand(File.ReadAllText(args[0]), db))
                {
                    db.Open();
                    cmd.ExecuteNonQuery();
                }
            }

            var listener = new TcpListener(IPAddress.Loopback, 1433);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:1433");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
            }
        }

        public static SqliteConnection Open()
        {
            var db = new SqliteConnection(connectionString);
            db.Open();
            return db;
        }
    }

    /// <summary>T-SQL's getdate(), which SQLite lacks.</summary>
    [SqliteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
    class GetDate : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            // Unlike SQL Server's getdate(), which returns a datetime, this gives the local time
            // as text, and SQLite stores that text as given.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }
    }

    class Session
    {
        const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Login7 = 0x10, PreLogin = 0x12;
        static readonly Regex IdentityInsert = new Regex(@"^\s*set\s+identity_insert\s+[\w.]+\s+(on|off)\s*", RegexOptions.IgnoreCase);

        readonly TcpClient client;
        readonly Stream stream;

        public Session(TcpClient client)
        {
            this.client = client;
            stream = client.GetStream();
        }

        public void Run()
        {
            using (client)
            using (SqliteConnection db = Program.Open())
            {
                byte type;
                byte[] message;
                while ((message = Receive(out type)) != null)
                {
                    var reply = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                    if (type == PreLogin)
                    {
                        // VERSION (6 bytes) and ENCRYPTION = not supported, then the terminator.
                        reply.Write(new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 0x02 });
                    }
                    else if (type == Login7)
                    {
                        // Every login is accepted without any check of its credentials and is told
                        // it is in BancoGerencial, whatever database it asked for; a real SQL
                        // Server rejects a login it does not know.
                        EnvChange(reply, 1, "BancoGerencial");
                        reply.Write((byte)0xE3);
                        reply.Write((ushort)8);
                        reply.Write(new byte[] { 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 });
                        reply.Write((byte)0xAD);
                        reply.Write((ushort)(1 + 4 + 1 + 20 + 4));
                        reply.Write(new byte[] { 1, 0x74, 0x00, 0x00, 0x04, 10 });
                        reply.Write("SQL Server".ToCharArray());
                        reply.Write(new byte[] { 15, 0, 0x07, 0xD0 });
                        EnvChange(reply, 4, "4096");
                        Done(reply, 0, 0);
                    }
                    else if (type == SqlBatch)
                    {
                        int start = BitConverter.ToInt32(message, 0);
                        Execute(db, Encoding.Unicode.GetString(message, start, message.Length - start), new Dictionary<string, string>(), reply);
                    }
                    else if (type == Rpc)
                    {
                        ExecuteSql(db, message, reply);
                    }
                    else
                    {
                        Error(reply, "TDS message type " + type + " is not supported.");
                    }
                    Send(((MemoryStream)reply.BaseStream).ToArray());
                }
            }
        }

        /// <summary>sp_executesql: the statement, the parameter list, then each parameter.</summary>
        static void ExecuteSql(SqliteConnection db, byte[] message, BinaryWriter reply)
        {
            var reader = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
            reader.BaseStream.Position = reader.ReadInt32();
            // A real server runs any stored procedure; here every RPC other than sp_executesql
            // gets an error.
            if (reader.ReadUInt16() != 0xFFFF || reader.ReadUInt16() != 10)
            {
                Error(reply, "Only sp_executesql is supported.");
                return;
            }
            reader.ReadUInt16();
            var values = new List<KeyValuePair<string, string>>();
            while (reader.BaseStream.Position < message.Length)
            {
                string name = new string(reader.ReadChars(reader.ReadByte()));
                reader.ReadByte();
                if (reader.ReadByte() != 0xE7)
                {
                    Error(reply, "Only NVARCHAR parameters are supported.");
                    return;
                }
                reader.ReadBytes(2 + 5);
                int length = reader.ReadUInt16();
                values.Add(new KeyValuePair<string, string>(name, length == 0xFFFF ? null : Encoding.Unicode.GetString(reader.ReadBytes(length))));
            }
            var parameters = new Dictionary<string, string>();
            // Values are bound by name as text, and the declared types in the parameter list (the
            // second value) are ignored, where SQL Server converts each value to its declared
            // type.
            for (int i = 2; i < values.Count; i++)
            {
                parameters[values[i].Key] = values[i].Value;
            }
            Execute(db, values[0].Value, parameters, reply);
        }

        /// <summary>
        /// Runs one statement. SET IDENTITY_INSERT is accepted and dropped: SQLite keeps an
        /// explicit key as given.
        /// </summary>
        static void Execute(SqliteConnection db, string sql, Dictionary<string, string> parameters, BinaryWriter reply)
        {
            Match set;
            while ((set = IdentityInsert.Match(sql)).Success)
            {
                sql = sql.Substring(set.Length);
            }
            if (sql.Trim() == "")
            {
                Done(reply, 0, 0);
                return;
            }
            try
            {
                using (var cmd = new SqliteCommand(sql, db))
                {
                    foreach (KeyValuePair<string, string> parameter in parameters)
                    {
                        cmd.Parameters.AddWithValue(parameter.Key, parameter.Value);
                    }
                    // Statements run without returning any result set, only a row count, so a
                    // SELECT sent here yields no rows, unlike SQL Server.
                    Done(reply, 0x10, cmd.ExecuteNonQuery());
                }
            }
            catch (SqliteException ex)
            {
                Error(reply, ex.Message);
            }
        }

        static void EnvChange(BinaryWriter reply, byte type, string value)
        {
            reply.Write((byte)0xE3);
            reply.Write((ushort)(3 + value.Length * 2));
            reply.Write(type);
            reply.Write((byte)value.Length);
            reply.Write(value.ToCharArray());
            reply.Write((byte)0);
        }

        static void Done(BinaryWriter reply, ushort status, long rows)
        {
            reply.Write((byte)0xFD);
            reply.Write(status);
            reply.Write((ushort)0);
            reply.Write(rows);
        }

        /// <summary>An ERROR token of severity 16, then DONE with its error bit.</summary>
        static void Error(BinaryWriter reply, string text)
        {
            reply.Write((byte)0xAA);
            reply.Write((ushort)(4 + 1 + 1 + 2 + text.Length * 2 + 1 + 1 + 4));
            // Every error carries number 50000, severity 16 and SQLite's message, not SQL Server's
            // own number and text for that error, such as a duplicate key.
            reply.Write(50000);
            reply.Write((byte)1);
            reply.Write((byte)16);
            reply.Write((ushort)text.Length);
            reply.Write(text.ToCharArray());
            reply.Write((byte)0);
            reply.Write((byte)0);
            reply.Write(1);
            Done(reply, 0x02, 0);
        }

        /// <summary>Reads packets until the end of a message; null once the client has gone.</summary>
        byte[] Receive(out byte type)
        {
            type = 0;
            var message = new MemoryStream();
            var header = new byte[8];
            do
            {
                if (!ReadFully(header))
                {
                    return null;
                }
                type = header[0];
                var payload = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFully(payload))
                {
                    return null;
                }
                message.Write(payload, 0, payload.Length);
            }
            while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        bool ReadFully(byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
            {
                try
                {
                    n = stream.Read(buffer, read, buffer.Length - read);
                }
                catch (IOException)
                {
                    return false;
                }
                if (n == 0)
                {
                    return false;
                }
            }
            return true;
        }

        void Send(byte[] payload)
        {
            int length = payload.Length + 8;
            var packet = new byte[length];
            packet[0] = Reply;
            packet[1] = 0x01;
            packet[2] = (byte)(length >> 8);
            packet[3] = (byte)length;
            packet[6] = 1;
            Buffer.BlockCopy(payload, 0, packet, 8, payload.Length);
            stream.Write(packet, 0, length);
        }
    }
}
