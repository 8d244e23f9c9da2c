// Stand-in for an internet time server (SNTP, RFC 4330, over UDP) on this machine: a small server on a loopback
// address that answers each 48-byte client request with a server reply holding this machine's current UTC time.
// The host starts it (port 0 takes a free port), points the game's "TimeServer"/"TimeServerPort" settings at it and
// disposes of it to stop it.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public sealed class TimeServer : IDisposable {
	static readonly DateTime NtpEpoch = new DateTime (1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	readonly Socket socket;
	readonly Thread thread;
	int requests;

	public TimeServer (IPAddress address, int port) {
		socket = new Socket (address.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
		socket.Bind (new IPEndPoint (address, port));
		thread = new Thread (Serve) { IsBackground = true, Name = "TimeServer" };
		thread.Start ();
	}

	public int Port { get { return ((IPEndPoint)socket.LocalEndPoint).Port; } }
	/// <summary>Client requests answered so far.</summary>
	public int Requests { get { return Volatile.Read (ref requests); } }

	void Serve () {
		byte[] packet = new byte[48];
		while (true) {
			EndPoint client = new IPEndPoint (socket.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0);
			int length;
			try { length = socket.ReceiveFrom (packet, ref client); }
			catch (SocketException) { return; }
			catch (ObjectDisposedException) { return; }
			DateTime received = DateTime.UtcNow;
			// Only client-mode (3) requests of the full header size are answered.
			if (length < 48 || (packet [0] & 0x07) != 3) continue;
			byte[] reply = new byte[48];
			int version = (packet [0] >> 3) & 0x07;
			reply [0] = (byte)((version << 3) | 4); // LI 0 (no warning), the client's version, mode 4 (server)
			reply [1] = 1;                          // stratum 1: its reference is a clock of its own
			reply [2] = packet [2];                 // the poll interval as asked
			reply [3] = unchecked ((byte)-20);      // precision about 1 µs (2^-20 s)
			reply [12] = (byte)'L'; reply [13] = (byte)'O'; reply [14] = (byte)'C'; reply [15] = (byte)'L'; // this machine's clock
			WriteTimestamp (reply, 16, received);                 // reference timestamp
			Buffer.BlockCopy (packet, 40, reply, 24, 8);          // originate: the client's transmit timestamp
			WriteTimestamp (reply, 32, received);                 // receive timestamp
			WriteTimestamp (reply, 40, DateTime.UtcNow);          // transmit timestamp
			Interlocked.Increment (ref requests);
			try { socket.SendTo (reply, client); }
			catch (SocketException) { continue; }
			catch (ObjectDisposedException) { return; }
		}
	}

	// 64-bit NTP timestamp, big-endian: whole seconds since 1900-01-01 UTC, then the fraction of a second in 2^-32 s.
	static void WriteTimestamp (byte[] buffer, int offset, DateTime utc) {
		long ticks = (utc - NtpEpoch).Ticks;
		ulong seconds = (ulong)(ticks / TimeSpan.TicksPerSecond);
		ulong fraction = ((ulong)(ticks % TimeSpan.TicksPerSecond) << 32) / TimeSpan.TicksPerSecond;
		ulong value = (seconds << 32) | (fraction & 0xFFFFFFFF);
		for (int i = 7; i >= 0; i--) {
			buffer [offset + i] = (byte)value;
			value >>= 8;
		}
	}

	public void Dispose () {
		socket.Close ();
		thread.Join (1000);
	}
}
