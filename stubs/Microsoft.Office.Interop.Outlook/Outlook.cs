// Stand-in for the Outlook host (Microsoft.Office.Interop.Outlook). Outlook is not installed here:
// the application object can be made, but logging on to a mail profile fails, so nothing is sent.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// The enum values match Outlook's own, but only these three members are defined.
    /// </summary>
    public enum OlItemType { olMailItem = 0 }
    public enum OlDefaultFolders { olFolderOutbox = 4 }
    public enum OlAttachmentType { olByValue = 1 }

    public interface Application
    {
        NameSpace GetNamespace(string Type);
        object CreateItem(OlItemType ItemType);
    }

    public interface NameSpace
    {
        void Logon(object Profile, object Password, object ShowDialog, object NewSession);
        MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType);
    }

    public interface MAPIFolder { }

    public interface Attachment { }

    public interface Attachments
    {
        Attachment Add(object Source, object Type, object Position, object DisplayName);
    }

    public interface _MailItem
    {
        string To { get; set; }
        string CC { get; set; }
        string BCC { get; set; }
        string Subject { get; set; }
        string Body { get; set; }
        Attachments Attachments { get; }
        void Send();
    }

    public class ApplicationClass : Application, NameSpace
    {
        /// <summary>
        /// Type is ignored and the application itself is returned, unlike Outlook, which returns a
        /// separate NameSpace object.
        /// </summary>
        public NameSpace GetNamespace(string Type) { return this; }

        public void Logon(object Profile, object Password, object ShowDialog, object NewSession)
        {
            throw new InvalidOperationException("Outlook is not installed on this machine: no mail profile to log on to.");
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType) { throw NotLoggedOn(); }
        /// <summary>
        /// This always throws, whereas Outlook creates the item.
        /// </summary>
        public object CreateItem(OlItemType ItemType) { throw NotLoggedOn(); }

        private static Exception NotLoggedOn() { return new InvalidOperationException("Not logged on to Outlook."); }
    }
}
