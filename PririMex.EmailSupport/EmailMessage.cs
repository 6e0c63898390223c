/*
 * Builds a text envelope of headers and boundary-delimited body parts from the public sender,
 * recipient and subject fields and the Message text. It then either writes that envelope as a
 * UTF-8 file into a pickup folder or submits it over a hand-driven SMTP dialogue that checks each
 * reply's three-digit code. Every Send overload first calls Initialize, which rejects header
 * values with line breaks, makes a new id and stores the envelope in m_messageContent, the same
 * field the Message property reads and writes. The authenticated overload upgrades to TLS with
 * STARTTLS before AUTH LOGIN. saveFileUri and its helpers rewrite image, background and stylesheet
 * references in HTML into cid: links and inline parts, resolving relative paths against m_baseUri.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Net;
using System.Net.Security;

namespace PririMex.EmailSupport
{
	/// <summary>
	/// EmailMessage provides methods for sending emails 
	/// </summary>
	public class EmailMessage
	{
		/// <summary>
		/// Initialize rejects these header values, and Subject, if they contain CR or LF. The two
		/// addresses also go unchanged into MAIL FROM and RCPT TO.
		/// </summary>
		public string SenderName;
		public string SenderAddress;
		public string ReplyAddress;
		public string RecipientName;
		public string RecipientAddress;
		private string m_strPidFile;
		/// <summary>
		/// Base path for relative references in fileDecoder, embedCSSContent and encodeFileUri.
		/// fileDecoder strips one trailing '/' segment from it for each leading '../'.
		/// </summary>
		private string m_baseUri;
		/// <summary>
		/// Regenerated by each Initialize call: a GUID with '-' replaced by '$'. It is used in the
		/// pickup file name, the X-System-Id header and every Content-Boundary line.
		/// </summary>
		private string m_entityBoundary;
		/// <summary>
		/// Holds the Message text until Initialize replaces it with the built envelope, which the
		/// Send overloads then write or transmit.
		/// </summary>
		private string m_messageContent;
		/// <summary>
		/// Maps each image URI found by saveFileUri to the Guid used as its Content-Id. Entries
		/// persist across calls, so a URI keeps one Guid for the life of the instance.
		/// </summary>
		private Hashtable m_fileUris = new Hashtable();
		/// <summary>
		/// Style block assembled by saveFileUri and embedCSSContent; it is reset at the start of
		/// each saveFileUri call.
		/// </summary>
		private StringBuilder m_fileuriList = new StringBuilder();
		
		public string Subject = "";

		public EmailMessage()
		{}

			
		/// <summary>
		/// 내용
		/// </summary>
		public 	string Message
		{
			// This reads the same field that Initialize overwrites. After any Send it therefore
			// returns the envelope, not the text that was set, and a second Send wraps that
			// envelope again.
			get {return m_messageContent;}
			set {m_messageContent = value;}
		}

		/// <summary>
		/// Saves this message to pickupFolder.
		/// </summary>
		/// <param name="pickupFolder">pickupFolder is typically/usually the specific metacontent folder.</param>
		public void Send (string pickupFolder)
		{
			// The envelope and the boundary id used for the file name both come from this call, so
			// it must run before pathName is built.
			Initialize ();
			// Example: a folder given as C:\mail becomes C:\mail\ so the file lands inside that
			// folder.
			if (!pickupFolder.EndsWith("\\"))
				pickupFolder += "\\";

			// The name is the boundary id plus .em7. The stream below opens it with
			// FileMode.CreateNew, which throws IOException if that file already exists rather than
			// overwriting it.
			String pathName = String.Format ("{0}{1}.em7", pickupFolder, m_entityBoundary);          
				
			//Create file to save
			FileStream file = new FileStream (pathName, FileMode.CreateNew);
			// GetBytes emits no byte order mark, so the file holds the UTF-8 envelope bytes alone.
			byte[] buffer = System.Text.Encoding.UTF8.GetBytes (m_messageContent);

			file.Write(buffer, 0, buffer.Length);
			file.Close ();
		}

		/// <summary>
		/// 테스트 SMTP 서버를 경유하여 메일 전송을 한다.
		/// </summary>
		/// <param name="hostname"></param>
		/// <param name="port"></param>
		public void Send (string hostname, int port)
		{
			TcpClient client;
			NetworkStream stream;
			// One 256-byte buffer receives every reply. Each Read fills it from offset 0, so
			// StartsWith sees the code of the newest reply.
			byte[] buffer, stream_req = new byte[256];
			string request;
			// Initialize runs before connecting, so a header value with a line break fails without
			// any network traffic.
			Initialize ();

			// Any failure while connecting, reading the greeting or exchanging HELO is reported
			// with the same connect message. The codes of the greeting and HELO replies are not
			// checked.
			try
			{
				client = new TcpClient(hostname, port);
				stream = client.GetStream();
				stream.Read(stream_req, 0, stream_req.Length);
				request = "HELO mail.example\r\n";
				buffer = Encoding.ASCII.GetBytes(request);
				stream.Write(buffer, 0, buffer.Length);
				stream.Read(stream_req, 0, stream_req.Length);
			}
			catch
			{
				throw new Exception(String.Format("Could not connect to {0}:{1}.", hostname, port));
			}

			//setting the senderaddress
			request = String.Format("MAIL FROM:{0}\r\n", SenderAddress);
			buffer = Encoding.ASCII.GetBytes(request);
			stream.Write(buffer, 0, buffer.Length);
			stream.Read(stream_req, 0, stream_req.Length);
			// A 500 reply gets its own message. Any other reply not starting with 250 falls to the
			// generic rejection below, which includes the server's text.
			if(Encoding.ASCII.GetString(stream_req).StartsWith ("500"))
				throw new Exception ("SMTP 500 Error.\r\nSyntax error, command unrecognized.\r\nPlease ask your System Administrator for support.");

			if(!Encoding.ASCII.GetString(stream_req).StartsWith ("250"))
				throw new Exception (String.Format("Sender email address was not accepted.\r\nThe response of {0} was returned.\r\nPlease ask your System Administrator for support.", Encoding.ASCII.GetString(stream_req)));


			//setting the recipientaddress
			request = String.Format("RCPT TO:{0}\r\n", RecipientAddress);
			buffer = Encoding.ASCII.GetBytes(request);
			stream.Write(buffer, 0, buffer.Length);
			stream.Read(stream_req, 0, stream_req.Length);
			if(Encoding.ASCII.GetString(stream_req).StartsWith ("500"))
				throw new Exception ("SMTP 500 Error.\r\nSyntax error, command unrecognized.");
			if(!Encoding.ASCII.GetString(stream_req).StartsWith ("250"))
				throw new Exception (String.Format("Recipient email address was not accepted.\r\nReturned response was - {0}.", Encoding.ASCII.GetString(stream_req)));

			//setting the Data attribute
			request = "DATA\r\n";
			buffer = Encoding.ASCII.GetBytes(request);
			stream.Write(buffer, 0, buffer.Length);
			stream.Read(stream_req, 0, stream_req.Length);
			// 354 is the go-ahead for message text; any other reply aborts before the body is
			// sent.
			if(!Encoding.ASCII.GetString(stream_req).StartsWith("354"))
				throw new Exception (String.Format("SMTP Config Error. Returned response was - {0}.", Encoding.ASCII.GetString(stream_req)));

			//Passing the mail content
			request = m_messageContent + "\r\n\r\n\r\n.\r\n";
			// The body ends with a line holding only '.', which closes DATA. Encoding.ASCII turns
			// any non-ASCII character, such as one in an unencoded name or address, into '?'. The
			// quoted-printable body parts are already ASCII.
			buffer = Encoding.ASCII.GetBytes(request);
			stream.Write(buffer, 0, buffer.Length);
			stream.Read(stream_req, 0, stream_req.Length);
			if(!Encoding.ASCII.GetString(stream_req).StartsWith("250"))
				throw new Exception (String.Format("Message Submission Failed. Returned response was - {0}.", Encoding.ASCII.GetString(stream_req)));

			//closing the connection
			request = "QUIT\r\n";
			// QUIT is sent but its reply is not awaited; the connection closes right after.
			buffer = Encoding.ASCII.GetBytes(request);
			stream.Write(buffer, 0, buffer.Length);
			client.Close();
		}

		/// <summary>
		/// Zeroes the reply buffer, so a short reply decoded from the whole buffer is not followed
		/// by leftovers of a longer earlier one. The tail then decodes as NUL characters.
		/// </summary>
		private void clearBuffer (byte[] pBuffer)
		{
			for (int i = 0; i < pBuffer.Length; i++)
				pBuffer[i] = 0;
		}

		/// <summary>
		/// Send message through SMTP using authorization, after STARTTLS has made the connection TLS.
		/// </summary>
		/// <param name="hostname">The hostname of the SMTP server.</param>
		/// <param name="port">The SMTP port typically 25.</param>
		/// <param name="username">The SMTP servers username for authorization.</param>
		/// <param name="password">The SMTP servers password for authorization.</param>
		public void Send (string hostname, int port, string username, string password)
		{
			TcpClient client = null;
			Stream stream = null;
			// One 1000-byte buffer serves every read. The multi-line loops decode only the bytes
			// read, while the single reads decode the whole buffer after clearBuffer.
			byte[] buffer, streamWorkData = new byte[1000];
			string requestString;
			Initialize ();
			//TCP/IP connection handling. 
			try
			{
				client = new TcpClient(hostname, port);
				stream = client.GetStream();
				// Consumes the server greeting in a single read; its content is not inspected.
				stream.Read (streamWorkData, 0, streamWorkData.Length);
				// EHLO rather than HELO, because the extension list in the reply is needed to find
				// STARTTLS and AUTH.
				requestString = "EHLO " + Dns.GetHostName () + "\r\n";
				buffer = Encoding.ASCII.GetBytes (requestString);
				stream.Write (buffer, 0, buffer.Length);
			}
			catch
			{
				throw new Exception(String.Format("Could not connect to {0}:{1}.", hostname, port));
			}
			try
			{	

				//EHLO and authentication; the reply is read up to its last line, "250 ..."
				int read;
				// Reads accumulate until a line of three digits, a space and text ends in \n, the
				// form of a final reply line. Continuation lines use '-' after the code and keep
				// the loop reading. For example, '250-STARTTLS\r\n250 SIZE\r\n' stops after the
				// second line. A read of 0 bytes also ends the loop.
				requestString = "";
				do
				{
					read = stream.Read (streamWorkData, 0, streamWorkData.Length);
					requestString += Encoding.ASCII.GetString (streamWorkData, 0, read);
				}
				while (read > 0 && !Regex.IsMatch (requestString, "(^|\n)\\d{3} [^\n]*\n"));
				// The password is never sent in clear: STARTTLS turns the connection into TLS with the
				// server's certificate checked against hostname, and EHLO is sent again over it.
				if (-1 == requestString.IndexOf ("STARTTLS"))
				{
					throw new Exception ("SMTP Error.\r\nSTARTTLS not supported by server; the password is not sent unencrypted.");
				}
				buffer = Encoding.ASCII.GetBytes ("STARTTLS\r\n");
				stream.Write (buffer, 0, buffer.Length);
				// 220 means the server is ready to start TLS. clearBuffer ensures the checked text
				// comes from this reply alone.
				clearBuffer (streamWorkData);
				stream.Read (streamWorkData, 0, streamWorkData.Length);
				requestString = Encoding.ASCII.GetString (streamWorkData);
				if (!requestString.StartsWith ("220"))
				{
					throw new Exception (String.Format ("SMTP Error.\r\nReturned response invalid - {0}.", requestString));
				}
				// AuthenticateAsClient performs the TLS handshake and throws
				// AuthenticationException on failure. That exception leaves the method through
				// finally, before any credentials are written.
				SslStream sslStream = new SslStream (stream);
				sslStream.AuthenticateAsClient (hostname);
				// From here every read and write, including the credentials, goes through TLS.
				stream = sslStream;
				// The server discards the state from the pre-TLS EHLO, so EHLO is sent again, and
				// AUTH is searched for in this new reply.
				buffer = Encoding.ASCII.GetBytes ("EHLO " + Dns.GetHostName () + "\r\n");
				stream.Write (buffer, 0, buffer.Length);
				requestString = "";
				do
				{
					read = stream.Read (streamWorkData, 0, streamWorkData.Length);
					requestString += Encoding.ASCII.GetString (streamWorkData, 0, read);
				}
				while (read > 0 && !Regex.IsMatch (requestString, "(^|\n)\\d{3} [^\n]*\n"));
				// The server offers AUTH on a line of its EHLO reply, e.g. "250-AUTH LOGIN PLAIN".
				int ehloIndex = requestString.IndexOf ("AUTH");
				// Takes the text from AUTH up to the CRLF ending that line. When AUTH is absent,
				// the empty string makes the check below throw.
				string respondEHLO = ehloIndex == -1 ? "" : requestString.Substring (ehloIndex, requestString.IndexOf ("\r\n", ehloIndex) - ehloIndex);
				if (-1 == respondEHLO.IndexOf ("AUTH"))
				{
					throw new Exception ("SMTP Error.\r\nEhlo authentication not supported by server.");
				}
				// LOGIN is requested without checking that the AUTH line lists it. The server
				// answers 334 to prompt for the username.
				requestString = "AUTH LOGIN\r\n";
				buffer = Encoding.ASCII.GetBytes (requestString);
				stream.Write (buffer, 0, buffer.Length);
				clearBuffer (streamWorkData);
				stream.Read (streamWorkData, 0, streamWorkData.Length);
				requestString = Encoding.ASCII.GetString (streamWorkData);
				if (!requestString.StartsWith ("334"))
				{
					throw new Exception (String.Format ("SMTP Error.\r\nReturned response invalid - {0}.", requestString));
				}
				// Username and password are each sent as one base64 line; for example, 'user'
				// becomes 'dXNlcg=='. Encoding.ASCII turns any non-ASCII character into '?' before
				// encoding.
				requestString = String.Format ("{0}\r\n", Convert.ToBase64String (Encoding.ASCII.GetBytes (username)));
				buffer = Encoding.ASCII.GetBytes (requestString);
				stream.Write (buffer, 0, buffer.Length);
				clearBuffer (streamWorkData);
				stream.Read (streamWorkData, 0, streamWorkData.Length);
				requestString = Encoding.ASCII.GetString (streamWorkData);
				if (!requestString.StartsWith ("334"))
				{
					throw new Exception (String.Format ("SMTP Error.\r\nUsername authentication failed - {0}.", requestString));
				}
				requestString = String.Format ("{0}\r\n", Convert.ToBase64String (Encoding.ASCII.GetBytes (password)));
				buffer = Encoding.ASCII.GetBytes (requestString);
				stream.Write (buffer, 0, buffer.Length);
				clearBuffer (streamWorkData);
				stream.Read (streamWorkData, 0, streamWorkData.Length);
				requestString = Encoding.ASCII.GetString (streamWorkData);
				// 535 means the server rejected the credentials and 235 means success. Any other
				// code is reported with the server's text.
				if (requestString.StartsWith ("535"))
				{
					throw new Exception ("Username and Password not accepted.\r\nPlease ask your System Administrator for support.");
				}
				if (!requestString.StartsWith ("235"))
				{
					throw new Exception (String.Format ("SMTP Error.\r\nAUTH Failed due to Server Error - {0}.", requestString));
				}

				//setting the senderaddress
				requestString = String.Format ("MAIL FROM:{0}\r\n", SenderAddress);
				buffer = Encoding.ASCII.GetBytes (requestString);
				stream.Write (buffer, 0, buffer.Length);
				clearBuffer (streamWorkData);
				stream.Read (streamWorkData, 0, streamWorkData.Length);
				requestString = Encoding.ASCII.GetString (streamWorkData);
				if (!requestString.StartsWith ("250"))
				{
					throw new Exception (String.Format("SMTP Error.\r\nSender email address [{0}] was not accepted.\r\nPlease ask your System Administrator for support.", requestString));
				}


				//setting the recipientaddress
				requestString = String.Format ("RCPT TO:{0}\r\n", RecipientAddress);
				buffer = Encoding.ASCII.GetBytes (requestString);
				stream.Write (buffer, 0, buffer.Length);
				clearBuffer (streamWorkData);
				stream.Read (streamWorkData, 0, streamWorkData.Length);
				requestString = Encoding.ASCII.GetString (streamWorkData);
				if (!requestString.StartsWith ("250"))
				{
					throw new Exception (String.Format ("SMTP Error.\r\nRecipient email address was not accepted.\r\nPlease ask your System Administrator for support. - {0}.", requestString));
				}


				//setting the Data attribute
				requestString = "DATA\r\n";
				buffer = Encoding.ASCII.GetBytes (requestString);
				stream.Write (buffer, 0, buffer.Length);
				clearBuffer (streamWorkData);
				stream.Read (streamWorkData, 0, streamWorkData.Length);
				requestString = Encoding.ASCII.GetString (streamWorkData);
				if (!requestString.StartsWith ("354")) //Start mail input; end with <CRLF>.<CRLF>
				{
					throw new Exception (String.Format ("SMTP Config Error.\r\nReturned response invalid - {0}.", requestString));
				}


				//Passing the mail content
				requestString = m_messageContent + "\r\n\r\n\r\n.\r\n";
				// The lone '.' line ends DATA; a 250 reply afterwards means the message was
				// accepted.
				buffer = Encoding.ASCII.GetBytes (requestString);
				stream.Write (buffer, 0, buffer.Length);
				clearBuffer (streamWorkData);
				stream.Read (streamWorkData, 0, streamWorkData.Length);
				requestString = Encoding.ASCII.GetString (streamWorkData);
				if (!requestString.StartsWith ("250")) //requested mail action okay, completed
				{
					throw new Exception (String.Format ("SMTP Error.\r\nMessage Submission Failed. - {0}.", requestString));
				}


				//closing the connection
				requestString = "QUIT\r\n";
				// QUIT's reply is not read. finally then closes the client, which also happens
				// after any exception in this block.
				buffer = Encoding.ASCII.GetBytes (requestString);
				stream.Write (buffer, 0, buffer.Length);
			}
			finally
			{
				if (client != null)
					client.Close ();
			}
		}

		/// <summary>
		/// Rejects CR or LF in a value that is written into a header line or SMTP command, where a
		/// line break would start a new line. A null value passes.
		/// </summary>
		private static void checkSingleLine (string pValue, string pName)
		{
			if (pValue != null && pValue.IndexOfAny (new char[] {'\r', '\n'}) != -1)
				throw new ArgumentException (String.Format ("{0} must not contain line breaks.", pName));
		}

		/// <summary>
		/// True when quoted-printable encoding changes the text, e.g. any byte outside printable
		/// ASCII or '='. False for null, which is written as an empty name.
		/// </summary>
		private bool needsEncoding (string s)
		{
			// Example: 'Café' encodes to 'Caf=C3=A9', so this returns true. A plain value of 75
			// non-space printable characters also returns true, because Encode adds a soft line
			// break.
			if (s != null && s != QuotedPrintable.Encode (s, System.Text.Encoding.UTF8))
				return true;
			else
				return false;
		}
		#region private methods
		
		/// <summary>
		/// 메일 메세지를 구성한다.
		/// </summary>
		private void Initialize()
		{
			// Any exception in here, including the ArgumentException from checkSingleLine and a
			// null Message, is rethrown by the catch below as a plain Exception. The original is
			// kept as InnerException.
			try
			{
				checkSingleLine (SenderAddress, "SenderAddress");
				checkSingleLine (RecipientAddress, "RecipientAddress");
				checkSingleLine (SenderName, "SenderName");
				checkSingleLine (RecipientName, "RecipientName");
				checkSingleLine (Subject, "Subject");

				if (ReplyAddress == null)
					ReplyAddress = SenderAddress;

				// A new id on each call, so every Send produces a different boundary and file
				// name.
				m_entityBoundary = Guid.NewGuid().ToString().Replace ('-', '$');
				// Header section: fixed envelope fields, Subject, a timestamp, X-System-Id, sender
				// and recipient, opened and closed by boundary lines numbered 1.
				StringBuilder strContent = new StringBuilder ();
				StringBuilder strAttachments = new StringBuilder ();
				//Set Start boundary
				strContent.Append ("Envelope-Version: 2.0\r\n");
				strContent.Append ("Content-Type: text/enveloped\r\n");
				strContent.Append ("Content-Transfer-Encoding: 8bit\r\n");
				// A boundary line reads BSEG<id>S<n>E followed by the CRLF passed as argument 2.
				// With the format's own CRLF, this line ends in two CRLFs.
				strContent.AppendFormat ("Content-Boundary: BSEG{0}S{1}E{2}\r\n", m_entityBoundary, 1, "\r\n");
				// A value that quoted-printable would change goes into an encoded word
				// =?UTF-8?Q?...?=; any other value is written raw.
				if (needsEncoding(Subject))
					strContent.AppendFormat ("Subject: =?UTF-8?Q?{0}?=\r\n", encodeSubject (Subject));
				else
					strContent.AppendFormat ("Subject: {0}\r\n", Subject);

				// Invariant-culture timestamp: year, month, day, hour, minute and second joined by
				// '-', then '.' and four fractional-second digits.
				strContent.AppendFormat ("X-System-Date: {0}\r\n",	DateTime.Now.ToString ("yyyy-MM-dd-HH-mm-ss.ffff", System.Globalization.DateTimeFormatInfo.InvariantInfo));
				strContent.AppendFormat ("X-System-Id: {0}-{1}\r\n", m_entityBoundary, System.Environment.MachineName);
				if (needsEncoding(SenderName))
					strContent.AppendFormat ("Sendfrom: =?UTF-8?Q?{0}?= <{1}>\r\n", encodeSubject(SenderName), SenderAddress);
				else
					strContent.AppendFormat ("Sendfrom: {0} <{1}>\r\n", SenderName, SenderAddress);
				if (needsEncoding(RecipientName))
					strContent.AppendFormat ("Recipient: =?UTF-8?Q?{0}?= <{1}>\r\n", encodeSubject(RecipientName), RecipientAddress);
				else
					strContent.AppendFormat ("Recipient: {0} <{1}>\r\n", RecipientName, RecipientAddress);
				// This format has no trailing CRLF of its own, so the line ends with argument 2's
				// CRLF, and the next Append adds the blank line.
				strContent.AppendFormat ("Content-Boundary: BSEG{0}S{1}E{2}", m_entityBoundary, 1, "\r\n");
				strContent.Append ("\r\n");
		
				//Set Message
				strContent.AppendFormat ("Content-Boundary: BSEG{0}S{1}E{2}\r\n", m_entityBoundary, 2, "\r\n");
				// Body section numbered 2: an HTML part built from the processed text, then a
				// text/plain part from Message. Both are quoted-printable encoded.
				strContent.AppendFormat ("Content-Boundary: BSEG{0}S{1}E{2}", m_entityBoundary, 2, "\r\n");
				strContent.Append ("Content-Type: text/html; encoding=utf-8\r\n");
				strContent.Append ("Content-transfer-encoding: 8bit\r\n");
				strContent.Append ("\r\n");
				RegexOptions options;
				Regex regex;
				options = RegexOptions.IgnoreCase | RegexOptions.Multiline;
				regex = new Regex ("< *script[^>]*>.*?< */ *script *>", options);

				string strMessageContent = Message.Replace (@"\", "\r\n").Replace (@"WINDOWS-949", "\r\n");
				// Replace the matched text in the InputText using the replacement pattern
				strMessageContent = regex.Replace(strMessageContent,"UTF-8");

				//Add Contents
				strContent.Append (encodeSubject (strMessageContent));
				strContent.Append ("\r\n");

				strContent.AppendFormat ("Content-Boundary: BSEG{0}S{1}E{2}", m_entityBoundary, 2, "\r\n");
				strContent.Append ("Content-Type: text/plain; encoding=utf-8\r\n");
				strContent.Append ("Content-transfer-encoding: 8bit\r\n");
				strContent.Append ("\r\n");
				// Message still returns the caller's text here, because m_messageContent is
				// assigned only after the whole envelope is built.
				strContent.Append (encodeSubject (Message));
				strContent.Append ("\r\n");

				strContent.AppendFormat ("Content-Boundary: BSEG{0}S{1}E{2}", m_entityBoundary, 2, "\r\n"); 
				strContent.Append(strAttachments.ToString());
				strContent.AppendFormat ("Content-Boundary: BSEG{0}S{1}E{2}", m_entityBoundary, 1, "\r\n");

				//Final Content
				m_messageContent = strContent.ToString ();

			}
			catch (Exception ex)
			{
				// The machine name and the cause's message follow m_strPidFile; the cause is kept as
				// the inner exception.
				throw new Exception (String.Format("Error Sending Email - {0}. búEnvironment Machine - {1} - {2}", m_strPidFile, System.Environment.MachineName, ex.Message), ex);
			}
		}

		/// <summary>
		/// Rewrites HTML so that its resources travel with the message. background="http…"
		/// attributes are removed, and a style block built while collecting them replaces a link
		/// tag ending in css' /&gt;. Each distinct gif, jpg or png URI becomes cid:&lt;Guid&gt;,
		/// and relative stylesheet hrefs are resolved against m_baseUri. The inline image parts go
		/// into cid, which is emptied first. The method returns the rewritten HTML.
		/// </summary>
		private string saveFileUri (string pMatchText, ref System.Text.StringBuilder cid)
		{
			Regex valueRegex, contentRegex, fileRegex;
			MatchCollection mcUrl;

			// IgnoreCase means .PNG or .Jpg also match; the whole match is used as the key in
			// m_fileUris.
			string fileUriRegex = @"t?http(s)?://[^:]{1,2048}\.(gif|jpg|png)";
			valueRegex = new Regex (fileUriRegex, RegexOptions.IgnoreCase | RegexOptions.Compiled);

			string backgroundUriRegex = @"background=""t?http(s)?://[^:]{1,255}\.(htm)?""";
			contentRegex = new Regex (backgroundUriRegex, RegexOptions.IgnoreCase | RegexOptions.Compiled);


			String linkRegex = @"<link.*?screen.*?stylesheet.*?href=['""]([^'""]*)['""].*?>";
			fileRegex = new Regex (linkRegex, RegexOptions.IgnoreCase | RegexOptions.Compiled);

			// Reset so each call builds its style block from scratch, unlike m_fileUris, which
			// keeps entries from earlier calls.
			m_fileuriList.Length = 0;
			m_fileuriList.Append("<style type='text/css'>");
			
			
			// embedCSSContent returns an empty string, so each matched background attribute is
			// deleted from the text as it is collected.
			pMatchText = contentRegex.Replace(pMatchText, new MatchEvaluator(this.embedCSSContent));

			m_fileuriList.Append("</style>");
			// Only a link tag whose text ends exactly in css' /> is replaced by the style block;
			// other link forms are left for fileRegex.
			pMatchText = Regex.Replace(pMatchText, @"<link.*?css' />", m_fileuriList.ToString(),  RegexOptions.IgnoreCase);

			//원본 파일을 cid로 변경한다.
			mcUrl = valueRegex.Matches(pMatchText);
			foreach (System.Text.RegularExpressions.Match myMatch in mcUrl)
			{
				// The whole match, Groups[0], is the image URI used as the key.
				if (!m_fileUris.ContainsKey (myMatch.Groups[0].Value))
				{			
					m_fileUris.Add (myMatch.Groups[0].Value , Guid.NewGuid ());
				}
			}

			// A part is written for every key in m_fileUris, including URIs recorded by earlier
			// calls. Hashtable gives no fixed key order, so the order of parts can vary.
			cid.Length = 0;
			System.Collections.ArrayList fileUris = new System.Collections.ArrayList (m_fileUris.Keys);
			
			string type;
			foreach (string fileuri in fileUris)
			{
				// The type is the text after the last '.', lower-cased, and jpg maps to jpeg for
				// the MIME type. A type outside the listed ones gets only its boundary line.
				type = fileuri.Substring(fileuri.LastIndexOf(".")+1).ToLower();
				cid.AppendFormat ("Content-Boundary: BSEG{0}S{1}E{2}", m_entityBoundary, 1, "\r\n");
				if (type.Equals("jpg"))
					type="jpeg";

				if (type.Equals("jpeg") || type.Equals("png") || type.Equals("gif") || type.Equals("bmp"))
				{
					cid.AppendFormat("Content-Type: image/{0}; name=\"mail_contents\"\r\n", type);
					cid.Append ("Content-Transfer-Encoding: base64\r\n");
					cid.Append ("Content-Disposition: inline\r\n");
					cid.AppendFormat ("Content-Id: <{0}>\r\n", m_fileUris[fileuri]);
					// encodeFileUri downloads the resource at this point, so a failed download
					// throws out of saveFileUri.
					cid.Append (encodeFileUri (fileuri));
					cid.Append ("\r\n");
				}
				else if (type.Equals("htm"))
				{
					cid.Append ("Content-Type: text/html\r\n");
					cid.Append ("Content-transfer-encoding: 8bit\r\n");
					cid.Append ("Content-Disposition: inline\r\n");
					cid.AppendFormat ("Content-Id: <{0}>\r\n", m_fileUris[fileuri]);
					cid.Append (encodeSubject (formatAsQuotedPrintableEncoded (fileuri)));
					cid.Append ("\r\n");
				}
			}
			// Replacement happens after the parts are written, so each cid: link carries the same
			// Guid as its part's Content-Id.
			pMatchText = valueRegex.Replace (pMatchText, new MatchEvaluator (this.embedFileUris));
			pMatchText = fileRegex.Replace (pMatchText, new MatchEvaluator (this.fileDecoder));
			return pMatchText;
		}

		/// <summary>
		/// 파일을 cid로 변경
		/// </summary>
		/// <param name="pMatch"></param>
		/// <returns></returns>
		private string embedFileUris (System.Text.RegularExpressions.Match pMatch)
		{
			// Group 0 is the whole match, so the Replace swaps the entire URI for cid:<Guid>.
			// Every match here was added to m_fileUris just before, so the lookup finds it.
			string fileuri = pMatch.Groups[0].Value;
			string embedFileUri = string.Format ("cid:{0}", m_fileUris[fileuri]);

			return pMatch.Value.Replace (fileuri, embedFileUri);
		}

		private string fileDecoder (System.Text.RegularExpressions.Match pMatch)
		{
			// Group 1 of fileRegex is the href value.
			string filePath = pMatch.Groups[1].Value;
			string alFilePath = filePath;

			if (filePath.StartsWith("http://") || filePath.StartsWith("://"))
			{
				return pMatch.Value;
			}

			string uriPath = filePath;
			string uriPrefix = m_baseUri;
			try
			{
				// Each leading ../ drops one trailing segment from the prefix. For example, base
				// root/a/b with ../c.css gives prefix root/a and path c.css, which becomes
				// root/a/c.css below. Running out of '/' or a null m_baseUri throws here and
				// surfaces as the InvalidOperationException.
				while(uriPath.StartsWith("../"))
				{
					uriPath = uriPath.Substring (3);
					uriPrefix = uriPrefix.Substring(0, uriPrefix.LastIndexOf ('/'));
				}
			}
			catch
			{
				throw new InvalidOperationException("MS_ENT_ECMA-0004 - SS0003: Incorrect pickup folder full name.");
			}
			
			// A bare file name is joined to the prefix with '/'. A path starting with '.', such as
			// ./x.css, keeps what follows the dot, giving prefix/x.css. A path starting with /dx_
			// is appended to the prefix cut at its first /dx_ at or after index 8, so the prefix
			// must contain one there.
			if (uriPath.IndexOf ('/') == -1) 
				alFilePath = String.Format ("{0}/{1}", uriPrefix, uriPath);
			else if (uriPath.StartsWith (".")) 
				alFilePath = uriPrefix + uriPath.Substring (1);
			else if (uriPath.StartsWith ("/dx_")) 
				alFilePath = uriPrefix.Substring (0, uriPrefix.IndexOf ("/dx_", 8)) + uriPath;

			// Replaces the href text inside the matched tag and leaves the rest of the tag as it
			// was.
			return pMatch.Value.Replace (filePath, alFilePath);
		}

		/// <summary>
		/// CSS 파일 개체를  Cid 로 변환한다.
		/// </summary>
		/// <param name="pMatch"></param>
		/// <returns></returns>
		private string embedCSSContent (System.Text.RegularExpressions.Match pMatch)
		{
			//CSS treatment
			string file_path = pMatch.Groups[1].Value;
			if (!file_path.StartsWith("http://")) 
				file_path = String.Format ("{0}/{1}", m_baseUri, file_path);

			m_fileuriList.AppendFormat ("{0}\r\n", formatAsQuotedPrintableEncoded (file_path));
			return string.Empty;
		}

		private string encodeFileUri (string pFileUri)
		{
			if (!pFileUri.StartsWith("http://")) 
				pFileUri = String.Format ("{0}/{1}", m_baseUri, pFileUri);

			WebClient client = new WebClient ();
			client.Headers.Add ("Content-Type", "image/gif");
			MemoryStream ms1 = new MemoryStream ();
			// The response is copied into memory in 4096-byte blocks and then base64-encoded in
			// one go.
			Stream fileStream = client.OpenRead(pFileUri);
			byte[] buffer = new byte[4096];
			int byteRead;
			while ((byteRead = fileStream.Read(buffer, 0, 4096)) > 0)
			{
				ms1.Write (buffer, 0, byteRead);
			}
			fileStream.Close ();

			byte[] data = new byte[ms1.Length];
			ms1.Position = 0;
			ms1.Read (data, 0, (int)ms1.Length);
			ms1.Close ();
			String value = System.Convert.ToBase64String (data);

			//Encoding
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			int i=0;
			// Splits the base64 text into 60-character lines, with the remainder of 1 to 60
			// characters on the last line. For example, 130 characters give lines of 60, 60 and
			// 10, and 120 give 60 and 60. An empty download yields just a CRLF.
			for(; i+60 < value.Length; i+=60)
			{
				sb.AppendFormat("{0}\r\n", value.Substring(i, 60));
			}
			sb.Append (value.Substring (i));
			sb.Append ("\r\n");

			return sb.ToString();
		}

		private string formatAsQuotedPrintableEncoded (string pValue)
		{
			return pValue;
		}

		private string encodeSubject (string pValue)
		{
			// Used for header encoded words and for both body parts. The result is ASCII, with
			// =CRLF soft line breaks inserted before lines reach 76 characters.
			return QuotedPrintable.Encode (pValue, System.Text.Encoding.UTF8);
		}
		#endregion
	}
}
