/*
 * Defines plain EventArgs subclasses that carry data for events about a form control, processing
 * results and errors, event log entries, email notifications, XML reader output and file moves.
 * None holds logic: the code raising an event sets the properties and handlers read them. Two also
 * implement interfaces, so they can be passed where those interfaces are expected.
 */
using System;
using System.Diagnostics;
using System.Xml.Linq;
using EvtaNex.Common.Descriptor;
using EvtaNex.TheMissingLink.InterFaces;
using System.ComponentModel;
using System.Collections.Generic;
using EvtaNex.InterFaces;
using EvtaNex.SMTP;
using System.Windows.Forms;
using IFolder = EvtaNex.TheMissingLink.InterFaces.IFolder;

namespace EvtaNex.EventArgz
{
	public class TempControl2EventArgs : EventArgs
	{
		public string ControlField { get; set; }
		/// <summary>
		/// Replace with your Form name
		/// </summary>
		[Description("Replace with your Form name")]
		public Form Form { get; set; }
		public int TrxType { get; set; }
	}
	public class ProcessingErrorEventArgs : EventArgs
	{
		public ProcessingStatusTypes ProcessingStatus { get; set; }
		public string ErrorMessage { get; set; }
		/// <summary>
		/// AggregateException lets one event carry several inner exceptions at once.
		/// </summary>
		public AggregateException Exceptions { get; set; }
		/// <summary>
		/// Values are untyped, so handlers must know each key and cast its value.
		/// </summary>
		public Dictionary<string, object> Data { get; set; }
	}
	public class ProcessingEventArgs : EventArgs
	{
		public IFolder SuccessFolder { get; set; }
		public IFolder FailureFolder { get; set; }
		public ProcessingStatusTypes Status { get; set; }
		public AggregateException Exceptions { get; set; }
		public IProcessingBundle Bundle { get; set; }
		/// <summary>
		/// An untyped array, so sender and handler must agree on each position and its type.
		/// </summary>
		public object[] Args { get; set; }
	}
	public class EventLogEventArgs : EventArgs
	{
		public string ErrorMessage { get; set; }
		public AggregateException Exceptions { get; set; }
		public int ErrorID { get; set; }
		/// <summary>
		/// System.Diagnostics severity, such as Error, Warning or Information, used for the event
		/// log entry.
		/// </summary>
		public EventLogEntryType EntryType { get; set; }
	}
	public class NotificationEventArgs : EventArgs, INotificationEventArgs
	{
		public string Subject { get; set; }
		public string Body { get; set; }
		public System.Net.Mail.MailPriority Priority { get; set; }
		/// <summary>
		/// Should the files be deleted after sending email?
		/// </summary>
		[Description("Should the files be deleted after sending email?")]
		public bool DeleteAfterSend { get; set; }
		public Smtp Smtp { get; set; }
		/// <summary>
		/// Datas can contain anything.  Most common is to use [0] as the list of files for attachments.
		/// </summary>
		[Description("Datas can contain anything.  Most common is to use [0] as the list of files for attachments.")]
		public object[] Datas { get; set; }
		/// <summary>
		/// Used to pass a status of some sort to the notification.
		/// </summary>
		[Description("Used to pass a status of some sort to the notification.")]
		public int Status { get; set; }
	}
	public class ReaderEventArgs : EventArgs
	{
		public string ControlField { get; set; }
		public XElement Data { get; set; }
		public StatusTypes Status { get; set; }
	}
	public class FileMoveEventArgs : EventArgs, IFileMoveEventArgs
	{
		public string SourceFile { get; set; }
		public string DestFile { get; set; }
		/// <summary>
		/// Typed as FileMoveOptions, not System.IO.FileMode.
		/// </summary>
		public FileMoveOptions FileMode { get; set; }
		public bool DeleteSourceFileDirectory { get; set; }
	}
}
