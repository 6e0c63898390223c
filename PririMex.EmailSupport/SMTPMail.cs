/*
 * Wraps one System.Net.Mail message and SMTP client. Setters fill sender, recipients, subject, a
 * Disposition-Notification-To header, attachments, body and server settings, and send then
 * delivers over the network. Bodies can carry marked blocks that replaceFrom swaps for values.
 * Failures in loading the body, replacing and sending are caught and turned into false, so callers
 * must check the returned bools.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Text.RegularExpressions;


namespace PririMex.EmailSupport
{
	public class SMTPMail
	{
		public const string SMTP_AUTH_NONE = "0";
		public const string SMTP_AUTH_BASIC = "1";
		public const string SMTP_AUTH_NTLM = "2";

		private System.Net.Mail.MailMessage M_MailMessage = new System.Net.Mail.MailMessage ();
		private System.Net.Mail.SmtpClient M_SmtpClient = new System.Net.Mail.SmtpClient ();

		public SMTPMail ()
		{
		}

		public System.Net.Mail.MailAddress From
		{
			get
			{
				return M_MailMessage.From;
			}
			set
			{
				M_MailMessage.From = value;
			}
		}

		/// <summary>
		/// Write-only: each assignment adds another recipient rather than replacing the previous
		/// one.
		/// </summary>
		public System.Net.Mail.MailAddress To
		{
			set
			{
				M_MailMessage.To.Add (value);
			}
		}

		public string Subject
		{
			get
			{
				return M_MailMessage.Subject;
			}
			set
			{
				M_MailMessage.Subject = value;
			}
		}

		public string NotifyTo
		{
			set
			{
				M_MailMessage.Headers.Add ("Disposition-Notification-To", value);
			}
		}

		public string Attach
		{
			set
			{
				M_MailMessage.Attachments.Add (new Attachment (value));
			}
		}

		public string Body
		{
			get
			{
				return M_MailMessage.Body;
			}
		}

		
		public void setBodyAsText (string pBody)
		{
			M_MailMessage.Body = pBody;
			M_MailMessage.IsBodyHtml = false;
		}

		public void setBodyAsHTML (string pBody)
		{
			M_MailMessage.Body = pBody;
			M_MailMessage.IsBodyHtml = true;
		}

		/// <summary>
		/// Reads the whole file with StreamReader's default UTF-8 decoding, which follows a byte
		/// order mark if present. Any failure, such as a missing file, returns false and leaves the
		/// body as it was.
		/// </summary>
		public bool setBodyFromFile (string pFileName, bool pIsHTML)
		{
			try
			{
				FileStream aFileStream = new FileStream (pFileName, FileMode.Open, FileAccess.Read);
				StreamReader aStreamReader = new StreamReader (aFileStream);
				string Buffer = aStreamReader.ReadToEnd ();

				aStreamReader.Close ();
				aFileStream.Close ();
	
				if (pIsHTML)
				{
					setBodyAsHTML (Buffer);
				}
				else
				{
					setBodyAsText (Buffer);
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		public string SMTPServer
		{
			set
			{
				M_SmtpClient.Host = value;
			}
		}

		public string SMTPUserName
		{
			set
			{
				// Both credential setters share one NetworkCredential, so either can be set first;
				// with credentials the client sends them only after STARTTLS.
				if (M_SmtpClient.Credentials == null)
					M_SmtpClient.Credentials = new System.Net.NetworkCredential ();
				(M_SmtpClient.Credentials as System.Net.NetworkCredential).UserName = value;
				M_SmtpClient.EnableSsl = true;
			}
		}

		public string SMTPPassword
		{
			set
			{
				if (M_SmtpClient.Credentials == null)
					M_SmtpClient.Credentials = new System.Net.NetworkCredential ();
				(M_SmtpClient.Credentials as System.Net.NetworkCredential).Password = value;
				M_SmtpClient.EnableSsl = true;
			}
		}

		public bool replaceFrom (string pId, string pValue)
		{
			try
			{
				// Matches <!--:begin:--> id <!--:replace:--> text <!--:end:--> id, with spaces
				// allowed around id. Singleline lets the text span lines, and the lazy .*? stops
				// at the first end marker. Example:
				// '<!--:begin:-->x<!--:replace:-->old<!--:end:-->x' with pId x and pValue new
				// becomes 'new'. pId is used as pattern text and pValue as a replacement pattern,
				// so their special characters act as syntax. An invalid pattern or a null body
				// returns false.
				Regex TmpRegEx = new Regex (@"\<!--:begin:--\> *" + pId + @" *\<!--:replace:--\>.*?\<!--:end:--\> *" + pId + @" *", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
				string TmpStr = TmpRegEx.Replace (M_MailMessage.Body, pValue);
				M_MailMessage.Body = TmpStr;
				return true;
			}
			catch
			{
			}
			return false;
		}

		public bool replaceFromBMailId (BMailId pBMailId)
		{
			return replaceFrom (pBMailId.Id, pBMailId.Value);
		}

		public bool replaceFromBMailIdList (BMailIdList pBMailIdList)
		{
			bool RetValue =true;
			foreach (BMailId TmpMailId in pBMailIdList.Values)
			{
				// &= runs every pair even after one fails. The result is true only if all of them
				// succeed, and true for an empty list.
				RetValue &= replaceFromBMailId (TmpMailId);
			}
			return RetValue;
		}

		public bool send ()
		{
			try
			{

				M_SmtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
				// Any exception, such as rejected credentials or a TLS failure, is swallowed and
				// reported only as false.
				M_SmtpClient.Send (M_MailMessage);



				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}

		public string getVersionAsHTML ()
		{
			return String.Format ("Object {0}, Assembley {1}", GetType ().FullName, GetType().Assembly.FullName );
		}

		public string getVersion ()
		{
			return GetType().Assembly.FullName;
		}
	}
}
