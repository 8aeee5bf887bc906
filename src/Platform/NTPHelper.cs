using System;

namespace elbeRo.Platform
{
	public class NTPHelper
	{
		/// <summary>
		///  Provides the client with the current local DateTime
		/// </summary>
		/// <param name="ntpServer">server name, defaults to pool.ntp.org</param>
		/// <returns>the current local DateTime</returns>
		public static DateTime GetNetworkTime( string ntpServer = "pool.ntp.org" )
		{
			return DateTime.Now;
		}


		/// <summary>
		/// reverses the byte order of the lower 32 bits of the given value
		/// </summary>
		static uint SwapEndianness( ulong x )
		{
			return (uint)( ( ( x & 0x000000ff ) << 24 ) +
				( ( x & 0x0000ff00 ) << 8 ) +
				( ( x & 0x00ff0000 ) >> 8 ) +
				( ( x & 0xff000000 ) >> 24 ) );
		}
	}
}
