/*
 * Logging contract with a file-backed debug mode, an extended level and an override that silences
 * output. It also offers indentation control and message and exception writers. Init sets the
 * debug flags, the file name and a maximum file size in megabytes, which defaults to 2.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace EvtaNex.InterFaces
{
	public interface ILogging
	{
		/// <summary>
		///  Toggle and Indicator if we use the Debug object in the class library.
		/// </summary>
		[Description("If true, a log file is created in the _fileName location.  If False, only the trace listeners are written to.")]
		bool Debug { get; set; }

		[Description("If method is marked as extended debug, and ExtendedDebug == true, then log output will be created.  Otherwise no output if Debug == true.  Default is false.")]
		bool ExtendedDebug { get; set; }

		[Description("Allows you to not write to the log files or trace files at all.")]
		bool NoLogOverride { get; set; }

		string DebugFileName { get; }

		/// <summary>
		/// Indent and UnIndent default to one step; the second Indent overload also takes comment
		/// text.
		/// </summary>
		void Indent(short indentions = 1);
		void Indent(string comment, short indentions = 1);
		void UnIndent(short indentions = 1);
		void Init(bool debug, bool extendedDebug, string filename, int maxFileSizeMB = 2);

		/// <summary>
		/// Both overloads fill membername from the caller; a call with one string binds to this
		/// one, because the params form would only apply in expanded form.
		/// </summary>
		void WriteLine(string value, [CallerMemberName] string membername = "");
		/// <summary>
		/// membername comes before args, so a second positional argument goes to membername, not to
		/// args; format values need an explicit member name first.
		/// </summary>
		void WriteLine(string value, [CallerMemberName] string membername = "", params object[] args);
		void WriteLineException(Exception ex, [CallerMemberName] string memberName = "");
		/// <summary>
		/// Unlike the other writers, the message and the overrideExMessage flag, defaulting to
		/// true, come before the caller member name.
		/// </summary>
		void WriteLineException(Exception ex, string message, bool overrideExMessage = true, [CallerMemberName] string membername = "");
	}
}
