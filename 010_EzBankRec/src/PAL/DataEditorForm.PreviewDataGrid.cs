/*
 * Builds and drives the preview grid on the data editor form. It creates the grid's columns from
 * Criteria.PreviewDataGridViewCells, binds the grid to _previewDataSource, and turns bank
 * transactions or applied-rule rows into PreviewDataGridViewRecord objects, with check numbers cut
 * to 20 characters and descriptions to 30. Grid events format cell values, set flag images and set
 * _gridDataChanged when an editable column changes. The Delete context menu item removes the
 * selected rows from the database and from the bound list, after a password check when the
 * configuration asks for one. The rule helpers move entries between _currentRulesDataSource and
 * _appliedRulesDataSource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Transactions;
using System.Windows.Forms;
using EvtaNex.Logging;
using EvtaNex.ConfigProcessing;
using EvtaNex.Shared;
using EvtaNex.Sql;
using EzBankRec.Common.Descriptor;
using static EzBankRec.Common.Extensions.Xtenders;
using EzBankRec.DataModel.Controllers;
using EvtaNex;
using EzBankRec.DataModel.Models;
using EzBankRec.Common.Interfaces;
using EvtaNex.Models;
using EzBankRec.FileReader;

namespace EzBankRec.PAL
{
	public partial class DataEditorForm : Form, ICallingForm
	{
		/// <summary>
		/// Adds a leading checkbox column bound to "Selected", then one text column per configured
		/// cell, ordered by ColumnPosition. Each column's Tag holds its DataGridCellProperties,
		/// which dgvPreviewData_CellFormatting reads later to get FieldLength.
		/// </summary>
		void CreatePreviewDataColumns(DataGridView dgv)
		{
			dgv.Columns.Add(new DataGridViewCheckBoxColumn
			{
				CellTemplate = new DataGridViewCheckBoxCell(),
				Name = DgvPreviewDataColumnNames.SELECTED.ToString(),
				HeaderText = string.Empty,
				DataPropertyName = "Selected",
				Resizable = DataGridViewTriState.False,
				Width = 50,
				Tag = new DataGridCellProperties { Visible = true }
			});

			//now that we're using model user datagridview cell properties collection
			foreach (DataGridCellProperties item in Criteria.PreviewDataGridViewCells.OrderBy(r => r.ColumnPosition))
			{
				// The column Name and DataPropertyName both come from item.Column, so the record
				// property must have the same name as the enum value for binding to find it.
				dgv.Columns.Add
					(
					new DataGridViewTextBoxColumn
					{
						CellTemplate = new DataGridViewTextBoxCell(),
						DefaultCellStyle = new DataGridViewCellStyle(),
						Name = item.Column.ToString(),
						HeaderText = item.HeaderText,
						DataPropertyName = item.Column.ToString(),
						ValueType = item.CellType,
						AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
						Tag = item
					});
			}
		}

		/// <summary>
		/// Binds to _previewDataSource, so that list must be set before this runs. It clears the
		/// existing columns first, so calling it again rebuilds the grid.
		/// </summary>
		private void CreatePreviewDataGridView(DataGridView dgv)
		{
			Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

			try
			{
				dgv.SuspendLayout();

				dgv.Columns.Clear();
				dgv.ScrollBars = ScrollBars.Both;
				dgv.MultiSelect = true;
				// Users cannot start editing a cell directly; only code can begin an edit.
				dgv.EditMode = DataGridViewEditMode.EditProgrammatically;
				dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
				// Without this, binding would add a column for every record property besides the
				// configured ones.
				dgv.AutoGenerateColumns = false;
				dgv.AllowUserToDeleteRows = false;
				dgv.AllowUserToAddRows = false;
				dgv.AllowUserToOrderColumns = true;
				dgv.AllowUserToResizeColumns = true;
				dgv.VirtualMode = false;

				// Columns exist before DataSource is assigned, so binding maps values through
				// DataPropertyName.
				CreatePreviewDataColumns(dgv);
				SetPreviewDataColumnProperties(dgv);

				// Clearing bindings and nulling the source forces a full rebind even when the same
				// list instance is assigned again.
				dgv.DataBindings.Clear();
				dgv.DataSource = null;

				dgv.DataSource = _previewDataSource;
				dgv.Refresh();

				dgv.ResumeLayout();
				dgv.Show();

				//right clicks for delete/add
				ContextMenuStrip mnuContextMenuStrip1 = new();
				// A new menu is built on each call. Delete acts on the currently selected rows
				// through MnuDelete_Click.
				ToolStripMenuItem mnuDelete = new("Delete");
				ToolStripMenuItem mnuAdd = new("Add");
				mnuDelete.Click += new EventHandler(MnuDelete_Click);
				mnuAdd.Click += new EventHandler(MnuAdd_Click);
				mnuContextMenuStrip1.Items.Add(mnuDelete);
				mnuContextMenuStrip1.Items.Add(mnuAdd);
				dgv.ContextMenuStrip = mnuContextMenuStrip1;
				dgv.ShowCellToolTips = true;
			}
			catch (Exception gene)
			{
				Logger.WriteLineException(gene, "CreatePreviewDataGridView");
				// Rethrown after logging so the caller sees that the grid setup failed.
				throw;
			}
		}

		/// <summary>
		/// Builds a record from a raw bank transaction with no rule attached. RuleID is new Guid(),
		/// which is Guid.Empty, and Selected keeps its default.
		/// </summary>
		private PreviewDataGridViewRecord CreatePreviewGridViewRecord(selreRioViewBankTransaction bankRecord)
		{
			Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss")}\t" +
				$"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

			try
			{
				// Progress is raised once per record with PercentComplete fixed at 100.
				NewProgressUpdate?.Invoke(bankRecord,
					new ProgressEventArgs { Message = "Populating Preview Data -- : " + bankRecord.Descripton, PercentComplete = 100 });

				selreRioViewBankTransaction item = bankRecord;

				// When there is no check number and no rule, PostProcessorString fills the check
				// number. Because item and bankRecord are the same reference, this changes the
				// caller's object.
				if ((item.CheckNumber.IsNullOrEmpty()) && bankRecord.RuleID == Guid.Empty)
				{
					item.CheckNumber = bankRecord.PostProcessorString;
				}

				// Lengths are measured on the trimmed value before cutting and trimming. For
				// example, a 25-character check number keeps its first 20 characters.
				PreviewDataGridViewRecord dgvRecord = new()
				{
					CheckBookID = item.CheckBookID.Trim(),
					CheckNumber = item.CheckNumber.Substring(0, Math.Min(20, item.CheckNumber.Trim().Length)).Trim(),
					CreditAmount = item.CreditAmount,
					DebitAmount = item.DebitAmount,
					Description = item.PostProcessorString.Substring(0, Math.Min(30, item.PostProcessorString.Trim().Length)).Trim(),
					FlagType = GridViewFlagTypes.None,
					SEQNUMBR = bankRecord.BankRowID,
					TransactionDate = item.TransactionDate,
					TransType = item.TransTypeString.Trim(),
					DEX_ROW_ID = item.DEX_ROW_ID,
					RuleID = new Guid()
				};

			return dgvRecord;
		}
		catch (Exception gene)
		{
			Logger.WriteLineException(gene, "CreatePreviewGridViewRecord");
			throw;
		}
	}

	/// <summary>
	/// Returns a one-element list built from a single row of the view that joins applied rules with
	/// bank data.
	/// </summary>
	private IEnumerable<PreviewDataGridViewRecord> CreatePreviewGridViewRecord(SqlConnection sqlConn, selreRioViewAppliedRulesAndBankData ebrViewAppliedRulesAndBankData)
	{
		Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss")}\t" +
			$"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

		try
		{
			List<PreviewDataGridViewRecord> previewDataGridViewRecordList = new();

			selreRioViewAppliedRulesAndBankData item = ebrViewAppliedRulesAndBankData;

			// With SwapValues, the rule's new string becomes the check number and its original
			// string becomes the description. Otherwise the bank check number stays and the rule's
			// new string becomes the description.
			PreviewDataGridViewRecord dgvRecord = new()
			{
				CheckBookID = item.CheckBookID.Trim(),
				CheckNumber = item.SwapValues
				? item.RuleNewString.Substring(0, Math.Min(20, item.RuleNewString.Length))
				: item.CheckNumber.Substring(0, Math.Min(20, item.CheckNumber.Length)),
				CreditAmount = item.CreditAmount,
				DebitAmount = item.DebitAmount,
				Description = item.SwapValues
				? item.RuleOriginalString.Substring(0, Math.Min(30, item.RuleOriginalString.Length))
				: item.RuleNewString.Substring(0, Math.Min(30, item.RuleNewString.Length)),
				FlagType = GridViewFlagTypes.None,
				SEQNUMBR = item.BankRowID,
				TransactionDate = item.TransactionDate,
				TransType = item.TransType.Trim(),
				DEX_ROW_ID = item.DEX_ROW_ID,
				RuleID = item.AppliedRuleID,
				AccountNumber = item.RuleAccountNumber,
				Selected = true
			};
			previewDataGridViewRecordList.Add(dgvRecord);

			return previewDataGridViewRecordList;
		}
		catch (Exception gene)
		{
			Logger.WriteLineException(gene, "CreatePreviewGridViewRecord");
			throw;
		}
	}

	/// <summary>
	/// Loads the rule master, then its original and new source strings, for appliedRule.RuleID.
	/// When a query returns several rows, the last one wins because each ForEach overwrites the
	/// variable. When no rule master is found, reading OriginalStringID throws, and the exception
	/// is logged and rethrown.
	/// </summary>
	private PreviewDataGridViewRecord CreatePreviewGridViewRecord
		(SqlConnection sqlConn, SelreRioRulesApplied appliedRule, SelreRioBankTransaction item)
	{
		SelreRioRulesMaster ruleMaster;
		SourceString origString;
		SourceString newString;
		PreviewDataGridViewRecord dgvRecord;

		Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

		try
		{
			dgvRecord = null;
			ruleMaster = null;
			origString = null;
			newString = null;

			EbrRulesMaster.Get(Criteria.ConnClass, sqlConn, appliedRule.RuleID, Criteria.CheckbookID)
				.ForEach(r => { ruleMaster = r; });

			EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, SourceStringTypes.Original, ruleMaster.OriginalStringID)
				.ForEach(r => { origString = r; });

			EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, SourceStringTypes.New, ruleMaster.NewStringID)
				.ForEach(r => { newString = r; });

			// The rule is queried again to build the record, using the same SwapValues choice as
			// the view-based overload. If this query returns no rows, the method returns null.
			EbrRulesMaster.Get(Criteria.ConnClass, sqlConn, appliedRule.RuleID, Criteria.CheckbookID).ForEach(r =>
				{
					dgvRecord = new()
					{
						CheckBookID = Criteria.CheckbookID.Trim(),
						CreditAmount = item.CreditAmount,
						DebitAmount = item.DebitAmount,
						CheckNumber = r.SwapValues
							? newString.Value.Substring(0, Math.Min(20, newString.Value.Length))
							: item.CheckNumber.Substring(0, Math.Min(20, item.CheckNumber.Length)),
						Description = r.SwapValues
							? origString.Value.Substring(0, Math.Min(30, origString.Value.Length))
							: newString.Value.Substring(0, Math.Min(30, newString.Value.Length)),
						DEX_ROW_ID = item.DEX_ROW_ID,
						SEQNUMBR = item.SEQNUMBR,
						RuleID = r.ID,
						TransactionDate = item.TransactionDate,
						TransType = item.TransType,
						Selected = true
					};
				});

			return dgvRecord;
		}
		catch (Exception gene)
		{
			Logger.WriteLineException(gene, "CreatePreviewGridViewRecord");
			throw;
		}
	}

	/// <summary>
	/// Formats each cell in one pass. It cuts check numbers to the column's FieldLength, shows a
	/// SourceString as its Value and an AccountNumber as its trimmed string, and replaces a flag
	/// value with an image and empty text.
	/// </summary>
	private void dgvPreviewData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
	{

		Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

		try
		{
			DataGridView senderGrid = sender as DataGridView;

			// When the grid has no such column, ?. yields null, the comparison is false, and the
			// value falls through to the type checks below.
			if (senderGrid.Columns[DgvPreviewDataColumnNames.CHECKNUMBE.ToString()]?.Index == e.ColumnIndex) // Criteria builds the preview grid without this column
			{
				if ((!(string.IsNullOrEmpty(e.Value.ToString()))))
				{
					// FieldLength comes from the Tag set in CreatePreviewDataColumns. For example,
					// "1234567890" with a FieldLength of 6 displays as "123456".
					int maxLength = (int)((DataGridCellProperties)senderGrid.Columns[e.ColumnIndex].Tag).FieldLength;

					e.Value = e.Value.ToString().Substring(0, Math.Min(e.Value.ToString().Length, maxLength));
					e.FormattingApplied = true;
				}
			}
			else if (e.Value is ISourceString)
			{
				e.Value = (((SourceString)e.Value).Value);
				e.FormattingApplied = true;
			}
			else if (e.Value is EzBankRec.DataModel.Models.AccountNumber)
			{
				e.Value = (((EvtaNex.Models.AccountNumber)(EzBankRec.DataModel.Models.AccountNumber)e.Value).AccountNumberString.Trim());
				e.FormattingApplied = true;
			}
			else if (e.Value != null)
			{
				if (e.Value is GridViewFlagTypes)
				{
					// The cast requires the flag column's cells to be
					// DataGridViewTextAndImageCell. An applied flag gets the ready image, a voided
					// flag gets the mismatch image, and any other flag gets the default image.
					if (((GridViewFlagTypes)e.Value.ToEnumValue<GridViewFlagTypes, object>()) == GridViewFlagTypes.TransactionAlreadyApplied)
					{
						((DataGridViewTextAndImageCell)senderGrid.Rows[e.RowIndex].Cells[e.ColumnIndex]).Image
							= _appliedRulesReadyImage;
					}
					else if (((GridViewFlagTypes)e.Value.ToEnumValue<GridViewFlagTypes, object>()) == GridViewFlagTypes.TransactionPreviouslyVoided)
					{
						((DataGridViewTextAndImageCell)senderGrid.Rows[e.RowIndex].Cells[e.ColumnIndex]).Image
							= _appliedRulesMismatchImage;
					}
					else
					{
						((DataGridViewTextAndImageCell)senderGrid.Rows[e.RowIndex].Cells[e.ColumnIndex]).Image
							= _appliedRulesDefaultImage;
					}
					// The text is blanked so only the image shows in the cell.
					e.Value = String.Empty;
					e.FormattingApplied = true;
				}
			}
		}
		catch (Exception gene)
		{
			Logger.WriteLineException(gene, "dgvPreviewData_CellFormatting");
			throw;
		}
	}

	/// <summary>
	/// Marks the grid as changed only when one of five data columns changes, so toggling Selected
	/// does not count. Names are compared against DgvBankDataColumnNames, so preview column names
	/// must match those enum names.
	/// </summary>
	private void dgvPreviewData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
	{
		try
		{
			DataGridView senderGrid = sender as DataGridView;

			if (senderGrid.Columns[e.ColumnIndex].Name == DgvBankDataColumnNames.CheckNumber.ToString()
				|| senderGrid.Columns[e.ColumnIndex].Name == DgvBankDataColumnNames.TransType.ToString()
				|| senderGrid.Columns[e.ColumnIndex].Name == DgvBankDataColumnNames.CreditAmount.ToString()
				|| senderGrid.Columns[e.ColumnIndex].Name == DgvBankDataColumnNames.DebitAmount.ToString()
				|| senderGrid.Columns[e.ColumnIndex].Name == DgvBankDataColumnNames.Description.ToString())
			{
				_gridDataChanged = true;
			}
		}
		catch (Exception gene)
		{
			Logger.WriteLineException(gene, "dgvPreviewData_CellValueChanged");
			// The error is shown rather than rethrown because this runs inside a grid event.
			gene.StandardErrorMessage(_testMode);
		}
	}

	/// <summary>
	/// Shows the exception text of any binding or formatting error the grid raises.
	/// </summary>
	private void dgvPreviewData_DataError(object sender, DataGridViewDataErrorEventArgs e)
	{
		try
		{
			EvtaNex.Shared.Common.MessageBoxShowTestRunSafe(string.Format("Unhandeled dgv error: {0}", e.Exception.Message),
			EvtaNex.Common.Descriptor.Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
			MessageBoxDefaultButton.Button1, _testMode, DialogResult.OK);
		}
		catch (Exception gene)
		{
			Logger.WriteLineException(gene, "dgvPreviewData_DataError");
			gene.StandardErrorMessage(_testMode);
		}
	}

	/// <summary>
	/// A rule counts as virtual when no preview record carries its RuleID, for example a rule that
	/// matched no bank transaction.
	/// </summary>
	private bool IsVirtualRule(SqlConnection sqlConn, Guid ruleID)
	{

		Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

		try
		{
			return _previewDataSource.Where(r => r.RuleID == ruleID).Count() == 0;
		}
		catch (Exception gene)
		{
			Logger.WriteLineException(gene, "IsVirtualRule");
			throw;
		}
	}

	/// <summary>
	/// Sets Selected on every applied-rules record with this RuleID. Guid.Empty is rejected before
	/// anything changes.
	/// </summary>
	private void MarkRulesVirutal(Guid ruleID)
	{

		Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

		try
		{
			if (ruleID == Guid.Empty)
			{
				throw new ArgumentNullException(nameof(ruleID));
			}

			try
			{
				dgvAppliedRules.SuspendLayout();

				foreach (AppliedRulesGridViewRecord item in _appliedRulesDataSource.Where(r => r.RuleID == ruleID))
				{
					item.Selected = true;
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// Rebinding and resuming layout run in finally, so the grid shows whatever changed
				// even if the loop threw.
				ResetBindingsAppliedData(disableListChange: true);

				dgvAppliedRules.ResumeLayout();
			}
		}
		catch (Exception gene)
		{
			Logger.WriteLineException(gene, "MarkRulesVirutal");
			throw;
		}
	}

	private void MnuAdd_Click(object sender, EventArgs e)
	{

		Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

		try
		{
			throw new NotImplementedException("Stubbed out for future enhancement.");
		}
		catch (Exception gene)
		{
			Logger.WriteLineException(gene, "MnuAdd_Click");
			gene.StandardErrorMessage(_testMode);
		}
		finally
		{
			// Rebinds the preview list after the error has been shown.
			ResetBindingsPreviewData(disableListChange: true);
		}
	}

	/// <summary>
	/// Deletes the selected preview rows. When the configuration requires a preview password, a
	/// failed check throws SecurityException; the catch shows it and nothing is deleted.
	/// </summary>
	private void MnuDelete_Click(object sender, EventArgs e)
	{

		Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

		try
		{
			BankReconciliationConfigData configData = null;
			configData = (BankReconciliationConfigData)configData.GetEzBankRecConfigData(Criteria.ConfigFilesLocations);

			if (configData.ProcessSettings.SecuritySettings.PreviewPasswordRequired)
			{
				using SecurityManager.SecurityManager securityManager = new(configData);
				PasswordVerificationForm passwordForm = new PasswordVerificationForm(securityManager.PreviewDeletePassword,
					EzBankRec.Common.Descriptor.Messages.CaptionEnterPreviewDeletePassword);

				passwordForm.ShowDialog();
				if (!passwordForm.PasswordVerified)
				{
					throw new SecurityException(EzBankRec.Common.Descriptor.Messages.ExceptionInvalidPasswordConfirmation);
				}
			}

			DataGridView senderGrid = dgvPreviewData;

			senderGrid.SuspendLayout();

			// Returning here still runs the finally rebind, and no connection is opened.
			if (senderGrid.SelectedRows.Count == 0)
			{
				return;
			}

			using SqlConnection sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true);
			{
				// The connection is opened and switched to the configured database before the
				// transaction scope is created.
				sqlConn.Open();
				sqlConn.ChangeDatabase(Criteria.ConnClass.Database);

				using TransactionScope scope = SqlHelper.BuildTransactionScope(Criteria.ConnClass);
				{
					// Each row is cleared in this order: its applied records, then its bank
					// transaction, then its entry in the bound list. scope.Complete is reached
					// only if every row finishes without an exception.
					foreach (DataGridViewRow item in senderGrid.SelectedRows)
					{
						// The cast assumes the grid is bound to PreviewDataGridViewRecord items,
						// as CreatePreviewDataGridView sets up.
						PreviewDataGridViewRecord dgvRecord = (PreviewDataGridViewRecord)item.DataBoundItem;

						RemoveAppliedRecords(sqlConn, dgvRecord);
						RemoveBankTrxRecord(sqlConn, dgvRecord);
						RemovePreviewDataSourceRecord(dgvRecord);
					}

					scope.Complete();
				}
			}
		}
		catch (Exception gene)
		{
			Logger.WriteLineException(gene, "MnuDelete_Click");
			gene.StandardErrorMessage(_testMode);
		}
		finally
		{
			// Runs after success, a password failure, an error, or the early return, so the grid
			// always rebinds.
			ResetBindingsPreviewData(disableListChange: true);
		}
	}

	/// <summary>
	/// Moves every current-rules row with this RuleID into the applied rules as a selected record
	/// with DEX_ROW_ID 0. It deletes the matching snapshot row from the database and removes the
	/// rule from the current-rules list.
	/// </summary>
	void MoveCurrentRuleToVirtualRule(SqlConnection sqlConn, Guid ruleID)
	{
		bool doRefresh = false;
		Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

		try
		{
			dgvCurrentRules.SuspendLayout();
			dgvAppliedRules.SuspendLayout();

			// The matching rows are listed first: the loop removes them from the grid's source.
			foreach (DataGridViewRow item in dgvCurrentRules.Rows.Cast<DataGridViewRow>()
				.Where(r => (Guid)r.Cells[DgvCurrentRulesColumnNames.RuleID.ToString()].Value == ruleID).ToList())
			{
				//treat like its gone and applied but we've simulated it
				doRefresh = true;
				// If the bound item is not a CurrentRulesGridViewRecord, tmp is null and reading
				// its RuleID below throws.
				var tmp = item.DataBoundItem as CurrentRulesGridViewRecord;

				//get from current rules table first then remove otherwise could get ahead of ourselves
				//as far as getting record based on key stuff isn't in queue yet
				SelreRioSnapShotRule snapShotRuleTableRecord = null;
				// The snapshot row is fetched before the rule leaves the grid's list. If several
				// rows come back, the last one is kept.
				EbrCurrentRules.Get(Criteria.ConnClass, sqlConn, tmp.RuleID, Criteria.CheckbookID)
					.ForEach(r => { snapShotRuleTableRecord = r; });

				var tmpAppliedRuleRecord = new AppliedRulesGridViewRecord
				{
					AccountNumber = tmp.AccountNumber,
					CheckBookID = tmp.CheckBookID,
					DescrTypeCode = tmp.DescrTypeCode,
					NewString = tmp.NewString,
					OriginalString = tmp.OriginalString,
					ProcessID = tmp.ProcessID,
					RuleID = tmp.RuleID,
					Selected = true,
					SwapValues = tmp.SwapValues,
					TransactionType = tmp.TransactionType,
					DEX_ROW_ID = 0
				};

				// Added to the applied list before the database delete, so the record is in that
				// list even if the delete then throws.
				_appliedRulesDataSource.Add(tmpAppliedRuleRecord);

				// When no snapshot row exists in the database, the move happens only in the
				// in-memory lists.
				if (snapShotRuleTableRecord != null)
				{
					EbrCurrentRules.Delete(snapShotRuleTableRecord, Criteria.ConnClass, sqlConn);
				}

				//because current rule is going virtual we just remove if from currentrules grid
				_currentRulesDataSource.Remove(_currentRulesDataSource.Where(r => r.RuleID == ruleID).SingleOrDefault());
			}
		}
		catch (Exception gene)
		{
			Logger.WriteLineException(gene, "MoveCurrentRuleToVirtualRule");
			throw;
		}
		finally
		{
			// Rebinding happens only if at least one row matched ruleID.
			if (doRefresh)
			{
				ResetBindingsCurrentRulesData(disableListChange: true);
				ResetBindingsAppliedData(disableListChange: true);
			}

			dgvCurrentRules.ResumeLayout();

			dgvAppliedRules.ResumeLayout();
		}
	}
}
}
