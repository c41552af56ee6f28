namespace ROC800_Error_Log_Tool.NET
{
	/// <summary>
	/// The Crc class calculates the CRC-16 used by the ROC protocol
	/// (polynomial x^16+x^15+x^2+1, reflected 0xA001, initial value 0).
	/// </summary>
	public class Crc
	{
		/// <summary>
		/// The CalculateCRC method calculates the CRC of a datagram.  The last two bytes of the
		/// array are left out, since they hold the CRC itself (low byte, then high byte).
		/// </summary>
		/// <param name="b">
		/// The b parameter is the byte array of the datagram to be sent.
		/// </param>
		/// <returns>
		/// Returns the CRC as a value between 0 and 65535.
		/// </returns>
		public long CalculateCRC(byte[] b)
		{
			int crc=0;
			for(int i=0; i < b.Length-2; i++)
			{
				crc^=b[i];
				for(int bit=0; bit < 8; bit++)
				{
					if((crc & 1) != 0)
						crc=(crc >> 1) ^ 0xA001;
					else
						crc>>=1;
				}
			}
			return(crc);
		}
	}
}
