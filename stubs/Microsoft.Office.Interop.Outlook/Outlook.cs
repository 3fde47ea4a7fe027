// Plain stand-in for the mail client's object model (Microsoft.Office.Interop.Outlook): not a rebuild.
// A mail item is written, with copies of its attachments, as a plain text file into the folder the
// setting OutlookStandInFolder names (environment variable, else appSettings key, else
// %TEMP%/OutlookStandIn). Only the members the callers use.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olMailItem = 0
    }

    public enum OlAttachmentType
    {
        olByValue = 1
    }

    /// <summary>The mail client; creates the items.</summary>
    public class Application
    {
        public object CreateItem(OlItemType itemType)
        {
            if (itemType != OlItemType.olMailItem) throw new ArgumentOutOfRangeException(nameof(itemType));
            return new MailItem();
        }
    }

    /// <summary>A file attached by value: its content is copied when it is added.</summary>
    public class Attachment
    {
        internal Attachment(string source, string displayName)
        {
            Source = source;
            DisplayName = displayName;
            Content = File.ReadAllBytes(source);
        }

        internal string Source { get; }
        internal string DisplayName { get; }
        internal byte[] Content { get; }
    }

    public class Attachments
    {
        internal readonly List<Attachment> Items = new List<Attachment>();

        public Attachment Add(string source, OlAttachmentType type, int position, string displayName)
        {
            var attachment = new Attachment(source, string.IsNullOrEmpty(displayName) ? Path.GetFileName(source) : displayName);
            Items.Insert(Math.Max(0, Math.Min(position - 1, Items.Count)), attachment);
            return attachment;
        }
    }

    /// <summary>A mail message.</summary>
    public class MailItem
    {
        public string Subject { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public Attachments Attachments { get; } = new Attachments();

        /// <summary>Sends the message: writes it to the folder as sent.</summary>
        public void Send() => Write("Sent");

        /// <summary>Saves the message as a draft in the folder.</summary>
        public void Save() => Write("Draft");

        /// <summary>Shows the message; with no window to show it in, it is written to the folder as displayed.</summary>
        public void Display() => Write("Displayed");

        private void Write(string state)
        {
            var folder = Environment.GetEnvironmentVariable("OutlookStandInFolder")
                         ?? ConfigurationManager.AppSettings["OutlookStandInFolder"]
                         ?? Path.Combine(Path.GetTempPath(), "OutlookStandIn");
            Directory.CreateDirectory(folder);
            var baseName = $"{DateTime.Now:yyyyMMddHHmmssfff}-{Guid.NewGuid():N}";
            var sb = new StringBuilder()
                .AppendLine("State: " + state)
                .AppendLine("To: " + To)
                .AppendLine("CC: " + CC)
                .AppendLine("BCC: " + BCC)
                .AppendLine("Subject: " + Subject);
            foreach (var attachment in Attachments.Items)
            {
                var copy = $"{baseName}-{attachment.DisplayName}";
                File.WriteAllBytes(Path.Combine(folder, copy), attachment.Content);
                sb.AppendLine($"Attachment: {attachment.DisplayName} ({attachment.Source}) saved as {copy}");
            }
            sb.AppendLine("Body:").AppendLine(Body).AppendLine("HTMLBody:").AppendLine(HTMLBody);
            File.WriteAllText(Path.Combine(folder, baseName + ".txt"), sb.ToString());
        }
    }
}
