// A stand-in for SQL Server, serving only what EVVEVAN.FV2016.Data.Welderio calls through System.Data.SqlClient:
// a plain (unencrypted) TDS login, and RPC calls of stored procedures whose selects run on an in-memory SQLite database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class SqlServer : IDisposable
    {
        private readonly SqliteConnection _db = new SqliteConnection("Data Source=:memory:");
        private readonly Dictionary<string, string> _procedures = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly TcpListener _listener;

        public int Port { get; }

        public SqlServer(int port, params string[] scripts)
        {
            _db.Open();
            foreach (var script in scripts)
            {
                RunScript(script);
            }
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            Task.Run(Accept);
        }

        public static void Main(string[] args)
        {
            var server = new SqlServer(int.Parse(args[0]), args.Skip(1).Select(File.ReadAllText).ToArray());
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }

        // Splits at lines holding only GO; CREATE PROCEDURE keeps its select under its name, the rest runs on SQLite.
        public void RunScript(string script)
        {
            foreach (var batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                // Everything before AS is dropped, parameter declarations included, and the body
                // is neither run nor checked here; SQL Server instead parses the procedure when it
                // is created.
                var procedure = Regex.Match(batch, @"\bCREATE\s+PROC(?:EDURE)?\s+(\S+).*?\bAS\b(.*)", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                lock (_db)
                {
                    if (procedure.Success)
                    {
                        _procedures[procedure.Groups[1].Value] = procedure.Groups[2].Value;
                    }
                    else if (batch.Trim().Length > 0)
                    {
                        using (var command = new SqliteCommand(batch, _db))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            _db.Dispose();
        }

        private async Task Accept()
        {
            while (true)
            {
                var client = await _listener.AcceptTcpClientAsync();
                _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        var request = new MemoryStream();
                        var type = ReadMessage(stream, request);
                        // Message types other than these three, such as a SQL batch or an
                        // attention, get no reply, and the loop goes on to wait for the next
                        // message; SQL Server answers each of them.
                        if (type == 0x12)
                        {
                            // PRELOGIN: VERSION 15.0, ENCRYPTION 2 (not supported)
                            Send(stream, new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 15, 0, 0, 0, 0, 0, 2 });
                        }
                        else if (type == 0x10)
                        {
                            // The login request is never read, so any user name and password are
                            // accepted; SQL Server checks them and answers a failed login with an
                            // error instead of this acknowledgement.
                            Send(stream, Login());
                        }
                        else if (type == 0x03)
                        {
                            Send(stream, Call(request.ToArray()));
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        // Reads the packets of one message, up to the one with the end-of-message bit; the other status bits (reset) need no work here.
        private static byte ReadMessage(Stream stream, MemoryStream message)
        {
            var header = new byte[8];
            do
            {
                stream.ReadExactly(header);
                var body = new byte[(header[2] << 8 | header[3]) - 8];
                stream.ReadExactly(body);
                message.Write(body);
            }
            while ((header[1] & 1) == 0);
            return header[0];
        }

        private static void Send(Stream stream, byte[] reply)
        {
            const int size = 4096 - 8;
            for (int offset = 0, packet = 1; offset < reply.Length; offset += size, packet++)
            {
                var length = Math.Min(size, reply.Length - offset);
                var last = offset + length == reply.Length;
                stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, (byte)packet, 0 });
                stream.Write(reply, offset, length);
            }
        }

        private static byte[] Login()
        {
            var reply = new MemoryStream();
            var writer = new BinaryWriter(reply);
            const string name = "SqlServerStandIn";
            writer.Write((byte)0xAD);
            writer.Write((ushort)(10 + 2 * name.Length));
            writer.Write(new byte[] { 1, 0x74, 0, 0, 4, (byte)name.Length });
            writer.Write(Encoding.Unicode.GetBytes(name));
            writer.Write(new byte[] { 15, 0, 0, 0 });
            Done(writer, 0xFD, 0, 0);
            return reply.ToArray();
        }

        private static void Done(BinaryWriter writer, byte token, ushort status, long rows)
        {
            writer.Write(token);
            writer.Write(status);
            writer.Write((ushort)0);
            writer.Write(rows);
        }

        private byte[] Call(byte[] request)
        {
            var reader = new BinaryReader(new MemoryStream(request));
            reader.BaseStream.Position = reader.ReadInt32();
            var name = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadUInt16() * 2));
            reader.ReadUInt16();
            var parameters = new Dictionary<string, object>();
            while (reader.BaseStream.Position < request.Length)
            {
                var parameter = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadByte() * 2));
                reader.ReadBytes(3); // status, then INTN and its size: the library passes ints only
                parameters[parameter] = reader.ReadByte() == 0 ? DBNull.Value : reader.ReadInt32();
            }
            var reply = new MemoryStream();
            var writer = new BinaryWriter(reply);
            if (!_procedures.TryGetValue(name, out var select))
            {
                var message = "Could not find stored procedure '" + name + "'.";
                writer.Write((byte)0xAA);
                writer.Write((ushort)(14 + 2 * message.Length));
                writer.Write(2812);
                writer.Write(new byte[] { 62, 16 });
                writer.Write((ushort)message.Length);
                writer.Write(Encoding.Unicode.GetBytes(message));
                writer.Write(new byte[] { 0, 0 });
                writer.Write(1);
                Done(writer, 0xFE, 2, 0);
                return reply.ToArray();
            }
            lock (_db)
            {
                // The stored body runs as SQLite SQL, with each RPC parameter bound under the name
                // it was sent with, and only the first result set is returned; SQL Server runs the
                // body as T-SQL against its declared parameters.
                using (var command = new SqliteCommand(select, _db))
                {
                    foreach (var parameter in parameters)
                    {
                        command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                    }
                    using (var rows = command.ExecuteReader())
                    {
                        var types = Enumerable.Range(0, rows.FieldCount).Select(i => TypeInfo(rows.GetDataTypeName(i))).ToArray();
                        writer.Write((byte)0x81);
                        writer.Write((ushort)rows.FieldCount);
                        for (int i = 0; i < rows.FieldCount; i++)
                        {
                            writer.Write(0);
                            writer.Write((ushort)1); // nullable
                            writer.Write(types[i]);
                            writer.Write((byte)rows.GetName(i).Length);
                            writer.Write(Encoding.Unicode.GetBytes(rows.GetName(i)));
                        }
                        long count = 0;
                        for (; rows.Read(); count++)
                        {
                            writer.Write((byte)0xD1);
                            for (int i = 0; i < rows.FieldCount; i++)
                            {
                                WriteValue(writer, types[i][0], rows, i);
                            }
                        }
                        Done(writer, 0xFE, 0x10, count);
                    }
                }
            }
            return reply.ToArray();
        }

        // INT as INTN, BIT as BITN, DATETIME as DATETIMN, the rest as NVARCHAR(4000) in Latin1 CI_AS.
        private static byte[] TypeInfo(string declared)
        {
            declared = declared.ToUpperInvariant();
            if (declared.StartsWith("INT"))
            {
                return new byte[] { 0x26, 4 };
            }
            if (declared == "BIT")
            {
                return new byte[] { 0x68, 1 };
            }
            if (declared == "DATETIME")
            {
                return new byte[] { 0x6F, 8 };
            }
            return new byte[] { 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34 };
        }

        private static void WriteValue(BinaryWriter writer, byte type, SqliteDataReader rows, int i)
        {
            if (rows.IsDBNull(i))
            {
                writer.Write(type == 0xE7 ? new byte[] { 0xFF, 0xFF } : new byte[] { 0 });
            }
            else if (type == 0x26)
            {
                writer.Write((byte)4);
                writer.Write(rows.GetInt32(i));
            }
            else if (type == 0x68)
            {
                writer.Write((byte)1);
                writer.Write(rows.GetBoolean(i));
            }
            else if (type == 0x6F)
            {
                var time = rows.GetDateTime(i) - new DateTime(1900, 1, 1);
                writer.Write((byte)8);
                writer.Write(time.Days);
                writer.Write((int)(time.Ticks % TimeSpan.TicksPerDay * 300 / TimeSpan.TicksPerSecond));
            }
            else
            {
                var text = Encoding.Unicode.GetBytes(rows.GetString(i));
                writer.Write((ushort)text.Length);
                writer.Write(text);
            }
        }
    }
}
