/*
 * Sends one message through a running Outlook application over COM interop rather than SMTP. The
 * constructor creates the Outlook Application object. Each SendMail call logs on to the MAPI
 * namespace, fetches the Outbox folder, creates a mail item, fills it from the write-only fields,
 * optionally attaches a file, and calls Send. Validation failures and caught exceptions set the
 * text read by GetErrorMessage and make SendMail return false.
 */
namespace ElreRia
{
	/// <summary>
	/// Summary description for CSEmailOutlook.
	/// </summary>
	internal class CSEmailOutlook
	{
		/// <summary>
		/// These COM references live as long as the instance; the namespace and Outbox are fetched
		/// again on every send.
		/// </summary>
		Microsoft.Office.Interop.Outlook.Application oApp;
		Microsoft.Office.Interop.Outlook.NameSpace oNameSpace;
		Microsoft.Office.Interop.Outlook.MAPIFolder oOutboxFolder;
		string m_AccountName;
		string m_Password;
		string m_ErrorMessage;
		string m_FromEmail = "", m_ToEmail = "", m_Subject = "", m_Body = "",
			m_CopyAddress = "", m_BlindCopyAddress = "",
			m_FileAttachment = "";

		/// <summary>
		/// If the Outlook object cannot be created, the exception comes from the constructor,
		/// outside SendMail's catch.
		/// </summary>
		public CSEmailOutlook()
		{
			InitInstances();
		}

		public string FromEmail { set { m_FromEmail = value; } }
		public string ToEmail { set { m_ToEmail = value; } }
		public string Subject { set { m_Subject = value; } }
		public string Body { set { m_Body = value; } }
		public string CopyAddress { set { m_CopyAddress = value; } }
		public string BlindCopyAddress { set { m_BlindCopyAddress = value; } }
		public string AccountName { set { m_AccountName = value; } }
		public string Password { set { m_Password = value; } }
		public string FileAttachment { set { m_FileAttachment = value; } }

		public string GetErrorMessage { get { return m_ErrorMessage; } }

		private void InitInstances()
		{
			//Initialize instances to MS interfaces
			oApp = new Microsoft.Office.Interop.Outlook.ApplicationClass();
		}

		public bool SendMail(bool attachment)
		{
			try
			{
				oNameSpace = oApp.GetNamespace("MAPI");
				// Uses no profile name or password, shows no dialog and does not force a new
				// session.
				oNameSpace.Logon(null, null, false, false);

				oOutboxFolder = oNameSpace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderOutbox);

				Microsoft.Office.Interop.Outlook._MailItem oMailItem =
					(Microsoft.Office.Interop.Outlook._MailItem)oApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
				if (m_ToEmail == null || m_ToEmail.Length < 5)
				{
					m_ErrorMessage = "To e-mail was empty or malformed";
					return false;
				}
				if (oMailItem == null)
				{

					m_ErrorMessage = "Error creating mail instance";
					return false;
				}
				oMailItem.To = m_ToEmail;
				oMailItem.Subject = m_Subject;
				// Only a null body is rejected; an empty string is sent.
				if (m_Body == null)
				{
					m_ErrorMessage = "body of e-mail was empty";
					return false;
				}
				oMailItem.Body = m_Body;
				// CC needs more than five characters, while BCC needs more than one and has no
				// null check; a null BCC throws and the catch returns false.
				if (m_CopyAddress != null && m_CopyAddress.Length > 5)
				{
					oMailItem.CC = m_CopyAddress;
				}
				if (m_BlindCopyAddress.Length > 1)
				{
					oMailItem.BCC = m_BlindCopyAddress;
				}
				if (attachment)
				{


					string strDisplayName = "Attachment";
					oMailItem.Body += "\r\n";
					// A line break is appended first, and the attachment position is set one past
					// the body's end: "Hi" becomes 4 characters, so the position is 5.
					int iPosition = (int)oMailItem.Body.Length + 1;
					int iAttachType = (int)Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue;
					//Now attached the file

					Microsoft.Office.Interop.Outlook.Attachment oAttach = oMailItem.Attachments.Add(
						(string)m_FileAttachment, (int)iAttachType, (object)iPosition, (object)strDisplayName);
				}
				// Success falls through to the final return true.
				oMailItem.Send();
			}
			catch (System.Exception ex)
			{
				m_ErrorMessage = ex.Message;
				return false;
			}
			return true;
		}
	}
}
