/*
 * Sends one message through an SMTP server with System.Net.Mail. Callers set the write-only
 * properties for server, credentials, addresses, text and an optional attachment path, then call
 * SendMail. SendMail builds a new MailMessage and SmtpClient from those fields on each call. Any
 * exception from building or sending is caught: its message is kept for GetErrorMessage and the
 * method returns false. Otherwise it returns true.
 */
using System;
using System.Net.Mail;

namespace ElreRia
{
	/// <summary>
	/// Summary description for CSEmail.
	/// </summary>
	public class CSEmail
	{
		/// <summary>
		/// Fields with no initializer start as null or 0/false.
		/// </summary>
		string _AccountName;
		string _Password;
		int _Port;
		bool _UsingSSL;
		bool _UsingAthentication;
		string _ErrorMessage;

		string _FromEmail = "", _ToEmail = "", _ToName = " ", _Subject = "", _Body = "",
			_CopyAddress = "", _BlindCopyAddress = "",
			_SMTPserver = "", _FileAttachment = "";
		public string FromEmail { set { _FromEmail = value; } }
		public string ToEmail { set { _ToEmail = value; } }
		public string ToName { set { _ToName = value; } }
		public string Subject { set { _Subject = value; } }
		public string Body { set { _Body = value; } }
		public string SMTPserver { set { _SMTPserver = value; } }
		public string CopyAddress { set { _CopyAddress = value; } }
		public string BlindCopyAddress { set { _BlindCopyAddress = value; } }
		public string AccountName { set { _AccountName = value; } }
		public string Password { set { _Password = value; } }
		public int Port { set { _Port = value; } }
		public bool UsingAuthentication { set { _UsingAthentication = value; } }
		public bool UsingSSL { set { _UsingSSL = value; } }
		public string FileAttachment { set { _FileAttachment = value; } }
		public string GetErrorMessage { get { return _ErrorMessage; } }

		public CSEmail()
		{
			// Port stays 25 unless the Port property is set.
			_Port = 25;
		}

		/// <summary>
		/// When attachment is true, the file at FileAttachment is attached; otherwise that path is
		/// ignored.
		/// </summary>
		public bool SendMail(bool attachment)
		{
			try
			{
				MailMessage objSendMessage = new MailMessage();
				// An empty or missing FromEmail makes the MailAddress constructor throw, so
				// SendMail returns false.
				MailAddress mailFrom = new MailAddress(_FromEmail.Trim());
				SmtpClient objSMTPServerSettings = new SmtpClient();

				//Configure SMTP Server Settings
				objSMTPServerSettings.Port = _Port;
				objSMTPServerSettings.DeliveryMethod = SmtpDeliveryMethod.Network;
				objSMTPServerSettings.UseDefaultCredentials = false;
				objSMTPServerSettings.Host = _SMTPserver.Trim();
				// Timeout is in milliseconds, so 30000 allows 30 seconds for the send.
				objSMTPServerSettings.Timeout = 30000;
				objSMTPServerSettings.EnableSsl = _UsingSSL;
				// With UsingAuthentication set, AccountName and Password have no default, so both must
				// be set before sending; left null, Trim throws and SendMail returns false.
				if (_UsingAthentication)
					objSMTPServerSettings.Credentials = new System.Net.NetworkCredential(_AccountName.Trim(), _Password.Trim());

				//Config Message
				objSendMessage.From = mailFrom;
				objSendMessage.Subject = _Subject;
				objSendMessage.Body = _Body;
				if (attachment)
				{
					objSendMessage.Attachments.Add(new System.Net.Mail.Attachment(_FileAttachment));
				}
				objSendMessage.To.Add(new MailAddress(_ToEmail.Trim()));
				// CC and BCC are added only when longer than one character, so the default ""
				// skips them; MailAddressCollection.Add also accepts a comma-separated list.
				if (_CopyAddress.Length > 1)
					objSendMessage.CC.Add(_CopyAddress.Trim());

				if (_BlindCopyAddress.Length > 1)
					objSendMessage.Bcc.Add(_BlindCopyAddress.Trim());

				objSMTPServerSettings.Send(objSendMessage);

				// Releases the attachment file streams once the message has gone.
				objSendMessage.Attachments.Dispose();

				return true;
			}
			catch (Exception ex)
			{
				// The message is not cleared by a later successful send, so read it only after a
				// false result.
				_ErrorMessage = ex.Message;
				return false;
			}
		}


	}
}
