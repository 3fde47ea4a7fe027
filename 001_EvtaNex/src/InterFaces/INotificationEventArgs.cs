/*
 * Payload for a mail notification. It holds subject, body, MailPriority, the concrete Smtp
 * settings and an int status. An object array carries extras, and a flag says whether the
 * attachment files are deleted after sending.
 */
using System.Net.Mail;
using EvtaNex.SMTP;

namespace EvtaNex.InterFaces
{
	public interface INotificationEventArgs
	{
		string Body { get; set; }

		[System.ComponentModel.Description("Datas can contain anything.  Most common is to use [0] as the list of files for attachments.")]
		object[] Datas { get; set; }
		
		[System.ComponentModel.Description("Should the files be deleted after sending email?")]
		bool DeleteAfterSend { get; set; }
		MailPriority Priority { get; set; }
		Smtp Smtp { get; set; }
		
		[System.ComponentModel.Description("Used to pass a status of some sort to the notification.")]
		int Status { get; set; }
		string Subject { get; set; }
	}
}
