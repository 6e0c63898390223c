using System;
using System.Text;

namespace PririMex.EmailSupport
{
	public class QuotedPrintable
	{      
		public QuotedPrintable()
		{}

		#region public methods
		/// <summary>
		/// Encodes a string into quoted printable format.
		/// </summary>
		/// <param name="input">A string that will be 
		/// encoded into quoted printable format.</param>
		/// <param name="encoding">An encoding acceptable by the
		/// <see>System.Text.Encoding</see>class.</param>
		/// <returns>A quoted printable encoded string.</returns>
		public static string Encode(string input, Encoding encoding)
		{
			// character counter, for the 76 char line limit
			int cc = 0; 

			// convert the string passed to us into an array of characters.
			char[] cArray = input.ToCharArray();
			
			// used as a output buffer
			StringBuilder sb = new StringBuilder();

			// for each character in our input stream, encode them.
			for(int i =0;i<cArray.Length;i++)
			{    
				// check for a cr or lf and treat org a little special since they should be output unaltered.
				if(cArray[i]=='\r' || cArray[i] == '\n')
				{
					// switch on the next character to determine what we need to do if it is a crlf pair.
					if(cArray[i]=='\r' && peek(i,cArray,1)=='\n')
					{
						// A CRLF pair is a hard line break: output unchanged and the line count
						// restarts.
						writeChar(76, ref cc ,0, sb);
						sb.Append("\r\n");
						cc=0;
						i++; //wind the stream past the lf in the crlf and go directly to the next rune. 
					}
						// b/c we are treating the |cr or |lf seperatly we can have else's on the if switches
					else 
					{
						// lf with out cr is a hard line break
						if(cArray[i]=='\n')
						{
							writeChar(76, ref cc ,0, sb);
							sb.Append("\r\n");
							cc=0;
						}

						// cr with out an lf is now encded in the form of =0D
						if(cArray[i]=='\r')
						{
							writeChar(76, ref cc ,3, sb);
							sb.Append("="+getEncByte(cArray[i]));
						}
					}
					continue;   
				}
					// the printable chars area 0x21 = '!' -> \x3c || \x3e -> 0x7E == '~' 
					// if the chars are in this range we use ascii encoding.
				else if ((cArray[i]>=0x21 && cArray[i]<=0x3c) || (cArray[i]>=0x3e && cArray[i]<=0x7E) ) 
				{
					writeChar(76, ref cc, 1, sb);
					sb.Append(cArray[i]);
				}
					// tabs and space are encoded in ascii unless they occur at the end of a line.
					// just treating them like normal chars for casting. 
				else if( (cArray[i]=='\t' || cArray[i]==' ') && peek(i,cArray,1)!='\r' && peek(i,cArray,1)!='\n') 
				{ 
					writeChar(76, ref cc ,0,sb);
					sb.Append(cArray[i]);
					cc++;
				}
				else // time for some magic. this will truncate the byte otherwise
				{
					bool polish = false;
					string polishHex = string.Empty;
					// These letters get their two-byte UTF-8 value, each byte escaped on its own
					// (=C5=82), six characters in all.
					switch(cArray[i])
					{
						case 'Ó': polish = true; polishHex = "C393";break;//[C3][93]
						case 'ó': polish = true; polishHex = "C3B3";break;//[C3][B3]
						case 'Ą': polish = true; polishHex = "C484";break;//[C4][84]
						case 'ą': polish = true; polishHex = "C485";break;//[C4][85]
						case 'Ć': polish = true; polishHex = "C486";break;//[C4][86]
						case 'ć': polish = true; polishHex = "C487";break;//[C4][87]
						case 'Ę': polish = true; polishHex = "C498";break;//[C4][98]
						case 'ę': polish = true; polishHex = "C499";break;//[C4][99]
						case 'Ł': polish = true; polishHex = "C581";break;//[C5][81]
						case 'ł': polish = true; polishHex = "C582";break;//[C5][82]
						case 'Ń': polish = true; polishHex = "C583";break;//[C5][83]
						case 'ń': polish = true; polishHex = "C584";break;//[C5][84]
						case 'Ś': polish = true; polishHex = "C59A";break;//[C5][9A]
						case 'ś': polish = true; polishHex = "C59B";break;//[C5][9B]
						case 'Ż': polish = true; polishHex = "C5BB";break;//[C5][BB]
						case 'ż': polish = true; polishHex = "C5BC";break;//[C5][BC]
						case 'Ź': polish = true; polishHex = "C5B9";break;//[C5][B9]
						case 'ź': polish = true; polishHex = "C5BA";break;//[C5][BA]
					}

					// Any other character is escaped byte by byte in the given encoding, e.g. € in
					// UTF-8 gives =E2=82=AC.
					byte[] bytes = encoding.GetBytes(cArray, i, 1);
					writeChar(76, ref cc ,polish ? 6 : 3 * bytes.Length, sb);
					if(!polish) 
						foreach(byte b in bytes)
							sb.Append("="+b.ToString("X2"));
					else
						sb.Append("="+polishHex.Insert(2, "="));

				}
			}

			return sb.ToString();
		}
		#endregion

		#region private methods
		/// <summary>
		/// Adds a soft break "=\r\n" when the next bSize characters would reach mLineMax, keeping
		/// lines under 76.
		/// </summary>
		private static void writeChar(int mLineMax, ref int cSize, int bSize, System.Text.StringBuilder sb)
		{
			if(cSize+1==mLineMax || (cSize+bSize+1) >= mLineMax) 
			{
				sb.Append("=\r\n");
				cSize=bSize;
			}
			else cSize = cSize+bSize;
		}

		private static int peek(int pos, char[] cArray, int inc) 
		{
			int newpos = pos + inc;
			// Returns -1 beyond either end, so a CR that ends the input is encoded as =0D.
			if(newpos < 0 || newpos > cArray.Length-1 || cArray.Length==0) return -1;
			return cArray[newpos];
		}

		private static string getEncByte(char i)
		{
			// Values under 0x10 are padded to two digits, e.g. '\r' gives "0D"; values of 0x100
			// and above give three or more digits.
			string h = System.Convert.ToString((int)i,16).ToUpper();
			if(h.Length!=2)
			{
				return "0"+h;
			}

			return h;
		}
		#endregion
	}
}
