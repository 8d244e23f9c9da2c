/*
 * Static time helpers: a second count as a TimeSpan string, the current Unix time in seconds, and
 * a Unix time as a full UTC date.
 */
using System;

public class TimeFunctions : UnityEngine.MonoBehaviour
{
	public static string GetMinsAndSecsFromSecs(int _secs)
	{
		// For example, 125 seconds gives 00:02:05.
		return TimeSpan.FromSeconds((double)_secs).ToString();
	}
	
	public static int GetUnixTimestamp()
	{
		// Unix seconds: counted from 1970-01-01 00:00 UTC.
		DateTime epochStart = new DateTime(1970, 1, 1, 0, 0, 0);
		
		return (int)(DateTime.UtcNow - epochStart).TotalSeconds;
	}
	
	public static string GetReadableTimeFromUnixTime(int _unixTime)
	{
		// Unix timestamp is seconds past epoch
		long __unixTimeStampInTicks = 621355968000000000L;
		long __tickSeconds = 10000000L;
		// Seconds become ticks at 10,000,000 each, added to the epoch offset, so 1 is one second
		// after the 1970 start.
		long __unixTimeTicks = ((long)_unixTime * __tickSeconds) + __unixTimeStampInTicks;
		DateTime __dtDateTime = new DateTime(__unixTimeTicks, DateTimeKind.Utc);
		
		return string.Format("{0:F}", __dtDateTime);
	}
}
