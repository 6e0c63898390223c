/*
 * Sends a plain-text, high-priority message with a UTF-8 subject and body from one fixed sender to
 * one fixed recipient. It uses System.Net.Mail's SmtpClient with fixed credentials on port 587.
 */
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace PririMex.EmailSupport
{
	public class GMailSender
	{
		
		public GMailSender()
		{
		}
		
		public static void SendMail(string Message, string Title)
		{
			MailMessage msg = new MailMessage ();
			msg.To.Add ("???@???.???");
			msg.From = new MailAddress ("sender@mail.example", "Mail Sender", System.Text.Encoding.UTF8);
			
			msg.Subject = Title;
			msg.SubjectEncoding = System.Text.Encoding.UTF8;
			
			msg.Body = Message;
			msg.BodyEncoding = System.Text.Encoding.UTF8;
			msg.IsBodyHtml = false;
			msg.Priority = MailPriority.High;
			
			SmtpClient client = new SmtpClient ();
			client.Credentials = new System.Net.NetworkCredential ("sender@mail.example", "YOUR_PASSWORD");
			client.Port = 587; // 포트 번호
			client.Host = "smtp.gmail.com"; // 호스팅되고 있는 SMTP주소
			// With EnableSsl on port 587, SmtpClient upgrades the connection with STARTTLS before
			// sending the credentials. Any failure throws to the caller.
			client.EnableSsl = true;
			client.Send (msg);
		}
	}
} 
