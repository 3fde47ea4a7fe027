/*
 * Import writer for deposit transactions. Its existing-data check and process ID lookup go to
 * Processor, always with the deposits-import window type. As a result, a deposits import reuses
 * the process ID of unfinished Imported or MatchingReview work rows, and the user can be asked to
 * append, delete or cancel. Writing itself is left entirely to the base OfxWriter.
 */
using System;

using EvtaNex;
using EvtaNex.Logging;

using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Models;

namespace EzBankRec.FileReader.BAL
{
	public class OfxDepWriter : Abstracts.OfxWriter
	{
		CalledByWindowTypes _calledByWindow;

		public OfxDepWriter()
		{
			// Default window type, used when no type is given.
			_calledByWindow = CalledByWindowTypes.BankTransactionDepositsImport;
		}
		/// <summary>
		/// Chains to the parameterless constructor first, so its default is set and then replaced
		/// by the given value.
		/// </summary>
		public OfxDepWriter(CalledByWindowTypes calledByWindow) : this()
		{
			_calledByWindow = calledByWindow;
		}

		public override Guid CheckForExistingData(IConnection connClass, string checkBook, Guid processID)
		{
			Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

			try
			{
				// Returns Guid.Empty on cancel, the same ID on append, or a new one after
				// deleting.
				return Processor.CheckForExistingData(connClass, checkBook, processID, CalledByWindowTypes.BankTransactionDepositsImport);
			}
			catch (Exception e) { Logger.WriteLineException(e, nameof(CheckForExistingData)); throw; }
		}

		public override Guid GetProcessID(IConnection connClass, string checkbookID)
		{
			Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

			try
			{
				return Processor.GetProcessID(connClass, checkbookID, CalledByWindowTypes.BankTransactionDepositsImport);
			}
			catch (Exception e) { Logger.WriteLineException(e, nameof(GetProcessID)); throw; }
		}

		public override string ToString()
		{
			return EvtaNex.Shared.Common.PropertiesToString(this);
		}

		public override int Write(IConnection connClass, string filename, string checkBook, System.Xml.Linq.XElement xmlData, ImportMappings importMappings)
		{
			return base.Write(connClass, filename, checkBook, xmlData, importMappings);
		}

		public override int WriteToTables(IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, EzBankRec.DataModel.Models.OfxRecord ofxRecord)
		{
			// Good example of how to overwrite a method...
			return base.WriteToTables(connClass, sqlConn, ofxRecord);
		}
	}
}
