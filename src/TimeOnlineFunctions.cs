using System;
using System.Net.Sockets;
using System.Net;

public class TimeOnlineFunctions : UnityEngine.MonoBehaviour
{
	public static DateTime GetNetworkTime()
	{
		//default Windows time server, unless the "TimeServer" setting names another
        string ntpServer = UnityEngine.PlayerPrefs.GetString("TimeServer", "time.windows.com");

        // NTP message size (RFC 2030)
        var ntpData = new byte[48];

        //Setting the Leap Indicator, Version Number and Mode values
        ntpData[0] = 0x1B; //LI = 0 (no warning), VN = 3 (IPv4 only), Mode = 3 (Client Mode)

        IPAddress[] hostAddresses = null;
		
		try {
        	// A failed DNS lookup returns default(DateTime) instead of throwing.
        	hostAddresses = Dns.GetHostEntry(ntpServer).AddressList;
		}catch {
			return default(DateTime);	
		}

        //The UDP port number assigned to NTP is 123, unless the "TimeServerPort" setting gives another
        var ipEndPoint = new IPEndPoint(hostAddresses[0], UnityEngine.PlayerPrefs.GetInt("TimeServerPort", 123));

        //NTP uses UDP

        using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
        {
            socket.Connect(ipEndPoint);
			
			// With no reply within 3000 ms, Receive throws a SocketException to the caller.
			socket.ReceiveTimeout = 3000;

            socket.Send(ntpData);
            socket.Receive(ntpData);
            socket.Close();
        }

        //Offset to get to the "Transmit Timestamp" field (time at which the reply 
        //departed the server for the client, in 64-bit timestamp format."
        const byte serverReplyTime = 40;

        //Get the seconds part
        ulong intPart = BitConverter.ToUInt32(ntpData, serverReplyTime);

        //Get the seconds fraction
        ulong fractPart = BitConverter.ToUInt32(ntpData, serverReplyTime + 4);

        //Convert From big-endian to little-endian
        intPart = SwapEndianness(intPart);
        fractPart = SwapEndianness(fractPart);

        // The fraction is in units of 1/2^32 s; e.g. 0x80000000 adds 500 ms.
        var milliseconds = (intPart * 1000) + ((fractPart * 1000) / 0x100000000L);

        //**UTC** time
        var networkDateTime = (new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).AddMilliseconds((long)milliseconds);

        return networkDateTime.ToLocalTime();
	}
	
	/// <summary>
	/// Reverses the byte order of the low 32 bits, e.g. 0x11223344 becomes 0x44332211.
	/// </summary>
	static uint SwapEndianness(ulong x)
    {
        return (uint)(((x & 0x000000ff) << 24) + ((x & 0x0000ff00) << 8) + ((x & 0x00ff0000) >> 8) + ((x & 0xff000000) >> 24));
    }
	
	public static int GetOnlineUnixTime()
	{
		DateTime getTime = GetNetworkTime();	
		int unixTime = (int)getTime.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
		
		// default(DateTime) lies far outside int seconds from 1970; -1 is returned when that cast
		// comes out as int.MinValue.
		if(unixTime == int.MinValue)
		{
			return -1;	
		}
		
		return unixTime;
	}
	
	public static int GetSystemOnlineUnixTime()
	{
		// Reads the device clock, not the network.
		DateTime epochStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		TimeSpan _timestamp = (DateTime.UtcNow - epochStart);
		return (int)_timestamp.TotalSeconds;	
	}
}
