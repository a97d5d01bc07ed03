// UnitStub: a plain stand-in for the video unit (a device), used to run and test
// the tool without the hardware. It answers the tool's commands over TCP and UDP
// on 127.0.0.1 and keeps what it is sent.
//
// Usage: UnitStub.exe [--tcp PORT] [--udp PORT] [--connect PORT] [--power on|standby]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UnitStub
{
	// One TCP connection or the UDP socket: unfinished line and the block the next line is for
	class Session
	{
		public readonly StringBuilder Line = new StringBuilder();
		public string Pending;
	}

	static class Program
	{
		const string Ack = "ACK";
		const string Nak = "NAK";
		const string Resolution = " 1080p";	// RESOREQ answer text, exactly 6 chars

		// Enc/dec block fields (two hex digits each)
		const int VgaSelect = 0, AutoInputSize = 1, SNo = 2, OutSize = 3, OutFormat = 4;
		const int SltInput = 5, SclOut = 6, SclSize = 7, Scling = 8, SclAspct = 9;

		// Shared unit state, guarded by sync
		static readonly object sync = new object();
		static bool powerOn;
		static int tracking, screenPosition, hshift, phase;
		static readonly Dictionary<string, string> blocks = new Dictionary<string, string>
		{
			{ "USR", new string('0', 84) },
			{ "SET", new string('0', 52) },
			{ "FPGA", new string('0', 20) },
			{ "MKR1", new string('0', 278) },
			{ "MKR2", new string('0', 278) },
			{ "MKR3", new string('0', 278) },
		};

		static int Main(string[] args)
		{
			int tcpPort = 0, udpPort = 0, connectPort = 0;
			for (int i = 0; i < args.Length; i += 2)
			{
				string value = i + 1 < args.Length ? args[i + 1] : "";
				int port;
				bool portOk = int.TryParse(value, out port) && port > 0 && port < 65536;
				if (args[i] == "--tcp" && portOk) tcpPort = port;
				else if (args[i] == "--udp" && portOk) udpPort = port;
				else if (args[i] == "--connect" && portOk) connectPort = port;
				else if (args[i] == "--power" && (value == "on" || value == "standby")) powerOn = value == "on";
				else
				{
					Console.Error.WriteLine("usage: UnitStub.exe [--tcp PORT] [--udp PORT] [--connect PORT] [--power on|standby]");
					return 2;
				}
			}

			if (tcpPort != 0)
			{
				var listener = new TcpListener(IPAddress.Loopback, tcpPort);
				listener.Start();
				Start(() => AcceptLoop(listener));
			}
			if (udpPort != 0)
			{
				var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));
				Start(() => UdpLoop(udp));
			}
			if (connectPort != 0)
				Start(() => ConnectLoop(connectPort));

			Log("ready");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		static void Start(ThreadStart body)
		{
			new Thread(body) { IsBackground = true }.Start();
		}

		static void Log(string text)
		{
			lock (Console.Out)
			{
				Console.Out.WriteLine(text);
				Console.Out.Flush();
			}
		}

		static void AcceptLoop(TcpListener listener)
		{
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				Start(() => Serve(client));
			}
		}

		// Keep trying to reach a listening tool; serve each connection until the peer closes it
		static void ConnectLoop(int port)
		{
			while (true)
			{
				var client = new TcpClient();
				try
				{
					client.Connect(IPAddress.Loopback, port);
				}
				catch (SocketException)
				{
					client.Close();
					Thread.Sleep(200);
					continue;
				}
				Serve(client);
				Thread.Sleep(200);
			}
		}

		static void Serve(TcpClient client)
		{
			var session = new Session();
			var buffer = new byte[4096];
			try
			{
				using (client)
				{
					NetworkStream stream = client.GetStream();
					int n;
					while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
					{
						foreach (string reply in Feed(session, buffer, n))
						{
							byte[] bytes = Encoding.ASCII.GetBytes(reply + "\r");
							stream.Write(bytes, 0, bytes.Length);
						}
					}
				}
			}
			catch (IOException)
			{
			}
			catch (SocketException)
			{
			}
		}

		static void UdpLoop(UdpClient udp)
		{
			var session = new Session();
			while (true)
			{
				var sender = new IPEndPoint(IPAddress.Any, 0);
				byte[] data;
				try
				{
					data = udp.Receive(ref sender);
				}
				catch (SocketException)
				{
					continue;	// e.g. ICMP port unreachable from an earlier reply
				}
				foreach (string reply in Feed(session, data, data.Length))
				{
					byte[] bytes = Encoding.ASCII.GetBytes(reply + "\r");
					udp.Send(bytes, bytes.Length, sender);
				}
			}
		}

		// Add received bytes to the session; answer each complete CR-ended line
		static List<string> Feed(Session session, byte[] data, int count)
		{
			var replies = new List<string>();
			foreach (char c in Encoding.ASCII.GetString(data, 0, count))
			{
				if (c == '\n')
					continue;
				if (c != '\r')
				{
					session.Line.Append(c);
					continue;
				}
				string line = session.Line.ToString();
				session.Line.Clear();
				Log("<< " + line);
				string reply = Handle(session, line);
				Log(">> " + reply);
				replies.Add(reply);
			}
			return replies;
		}

		// The reply (without CR) to one command line
		static string Handle(Session session, string line)
		{
			lock (sync)
			{
				if (session.Pending != null)
				{
					Store(session.Pending, line);
					session.Pending = null;
					return Ack;
				}

				switch (line)
				{
					case "USRSET": case "USRMNTSET": return Expect(session, "USR");
					case "FPGASET": return Expect(session, "FPGA");
					case "MKRST1": case "MKRST2": case "MKRST3": return Expect(session, "MKR" + line.Substring(5));
					case "USRREQ": return blocks["USR"];
					case "FPGAREQ": return blocks["FPGA"];
					case "MKRREQ1": case "MKRREQ2": case "MKRREQ3": return blocks["MKR" + line.Substring(6)];
					case "SETRECEIVE": return blocks["SET"];
					case "NAME?": return "ITF-7200";
					case "?": case "VER?": return "ITF-7200 Ver.1.00";
					case "VER": return "FPGA:2.10";
					case "SAVE": return Ack;
					case "VGAREQ":
						return "VGA" + Field(VgaSelect) % 10 + Field(AutoInputSize) % 10 + (Field(SNo) % 100).ToString("00");
					case "RESOREQ": return powerOn ? "RESO:" + Resolution : Nak;
				}

				string rest;
				if (Command(line, "SETSEND", out rest) || Command(line, "ALTRSFT", out rest))
				{
					Store("SET", rest);
					return Ack;
				}
				if (Command(line, "SETENC", out rest))
				{
					if (!powerOn || !Digits(rest, 3))
						return Nak;
					SetFields(rest, new[] { 2, 1 }, OutSize, OutFormat);
					return Ack;
				}
				if (Command(line, "SETSCL", out rest))
				{
					if (!powerOn || !Digits(rest, 6))
						return Nak;
					SetFields(rest, new[] { 1, 1, 2, 1, 1 }, SltInput, SclOut, SclSize, Scling, SclAspct);
					return Ack;
				}
				if (Command(line, "SETDEC", out rest))
				{
					if (!powerOn || !Digits(rest, 3))
						return Nak;
					SetFields(rest, new[] { 1, 2 }, AutoInputSize, SNo);
					if (Field(VgaSelect) == 0)
						SetField(VgaSelect, 1);
					return Ack;
				}
				if (Command(line, "HSHIFT", out rest))
					return powerOn ? Adjust(ref hshift, rest) : Nak;
				if (Command(line, "ISOU", out rest))
					return powerOn ? Adjust(ref phase, rest) : Nak;
				if (Command(line, "TRASEND", out rest))
					return Adjust(ref tracking, rest);
				if (Command(line, "SCRSEND", out rest))
					return Adjust(ref screenPosition, rest);
				return Nak;
			}
		}

		static bool Command(string line, string name, out string rest)
		{
			rest = line.StartsWith(name, StringComparison.Ordinal) ? line.Substring(name.Length) : null;
			return rest != null;
		}

		static bool Digits(string text, int count)
		{
			if (text.Length != count)
				return false;
			foreach (char c in text)
				if (c < '0' || c > '9')
					return false;
			return true;
		}

		// Block SET commands: refused while the power is on
		static string Expect(Session session, string block)
		{
			if (powerOn)
				return Nak;
			session.Pending = block;
			return Ack;
		}

		// A shorter block overwrites only the start of the stored one
		static void Store(string block, string received)
		{
			string stored = blocks[block];
			blocks[block] = stored.Length > received.Length ? received + stored.Substring(received.Length) : received;
		}

		// Code "0" resets, "1" steps down, "2" steps up
		static string Adjust(ref int value, string code)
		{
			switch (code)
			{
				case "0": value = 0; return Ack;
				case "1": value--; return Ack;
				case "2": value++; return Ack;
				default: return Nak;
			}
		}

		static int Field(int index)
		{
			return Convert.ToInt32(blocks["FPGA"].Substring(2 * index, 2), 16);
		}

		static void SetField(int index, int value)
		{
			string block = blocks["FPGA"];
			blocks["FPGA"] = block.Substring(0, 2 * index) + value.ToString("X2") + block.Substring(2 * index + 2);
		}

		// Split decimal digits by widths and write them to the given fields
		static void SetFields(string digits, int[] widths, params int[] fields)
		{
			int pos = 0;
			for (int i = 0; i < fields.Length; i++)
			{
				SetField(fields[i], int.Parse(digits.Substring(pos, widths[i])));
				pos += widths[i];
			}
		}
	}
}
