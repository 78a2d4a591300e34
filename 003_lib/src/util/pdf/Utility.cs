using System.IO;
using System.Text;

namespace lib.util.pdf
{
	internal class Utility
	{
		/// <summary>
		/// Write the text to the stream, optionally followed by a carriage return and line feed.
		/// </summary>
		/// <returns>number of bytes written</returns>
		internal static int Write( Stream s, string text, bool carriageReturn)
		{
			// Null text writes nothing, or just the line break when asked.
			string data = text ?? "";
			if ( carriageReturn)
				data = data + "\r\n";

			// ASCII encodes one byte per character and turns non-ASCII characters into '?', so the
			// returned count equals the character count.
			byte[] buffer = Encoding.ASCII.GetBytes( data);
			s.Write( buffer, 0, buffer.Length);
			return buffer.Length;
		}

		public Utility()
		{
		}
	}
}
