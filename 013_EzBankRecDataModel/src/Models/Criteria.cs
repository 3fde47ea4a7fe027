/*
 * Holds the settings and shared objects that one reconciliation session hands around: the debug
 * flag, the connection, the config data, the reconciliation object, the import formatting
 * criteria, and one column-definition list per grid. Construct it first, because the debug flag is
 * captured only in the constructor. Then call the matching Init method before a grid is built from
 * its list; until then that list field is null. Each Init method builds a fresh list of
 * DataGridCellProperties in which identifier, raw-amount and compare columns take their Visible
 * value from the debug flag, so they show only in debug mode. ReadFormattingCriteria and ToString
 * stand apart from the grid setup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

using EvtaNex.ConfigProcessing;
using EvtaNex.InterFaces;

using EzBankRec.Common.Descriptor;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    public partial class Criteria : ICriteria, ICloneable
    {
        /// <summary>
        /// Backing value for the public read-only Debug property. It is set only in the
        /// constructor, so a Criteria keeps one debug mode for its whole life. Each Init method
        /// reads it at the moment it runs to decide which columns are visible.
        /// </summary>
        private bool _debug;

        /// <summary>
        /// Column-definition lists, one per grid. They are public fields rather than properties and
        /// stay null until their Init method runs. Each Init call assigns a brand-new list, so code
        /// still holding the previous list keeps the old definitions.
        /// </summary>
        public List<DataGridCellProperties> BankDataGridViewCells;
        public List<DataGridCellProperties> PreProcessorWindowGridViewCells;
        public List<DataGridCellProperties> CurrentRulesGridViewCells;
        public List<DataGridCellProperties> AppliedRulesGridViewCells;
        public List<DataGridCellProperties> PreviewDataGridViewCells;
        public List<DataGridCellProperties> AccountNumberDataGridViewCells;
        public List<DataGridCellProperties> DescriptionTypeSetupGridViewCells;

        /// <summary> Holds the config file locations.  Presumably the Data directory of GP.  Passed in by the Bank Rec Module </summary>
        [Description("Holds the config file locations.  Presumably the Data directory of GP.  Passed in by the Bank Rec Module")]
        public string ConfigFilesLocations { get; set; }

        /// <summary>
        /// Plain settable value that the constructors never assign, so it is null until a caller
        /// sets it.
        /// </summary>
        public string CheckbookID { get; set; }
        /// <summary>
        /// The constructor fills this with a EvtaNex.Connection, but any IConnection can be
        /// assigned afterwards.
        /// </summary>
        public EvtaNex.IConnection ConnClass { get; set; }
        /// <summary>
        /// Starts as an empty list from the constructor. ReadFormattingCriteria builds and returns
        /// a separate list and does not fill this one.
        /// </summary>
        public List<FormatterCriteria> FormattingCriteria { get; set; }
        /// <summary>
        /// Not set by either constructor; it stays null until a caller assigns a Reconciliation.
        /// </summary>
        public Reconciliation ReconClass { get; set; }
        /// <summary>
        /// Read-only view of the flag passed to the constructor. Nothing on this class changes it
        /// afterwards.
        /// </summary>
        public bool Debug => _debug;

        /// <summary>
        /// Only the filename constructor sets this, turning a null argument into an empty string.
        /// After the bool-only constructor it stays null.
        /// </summary>
        public string DebugFileName { get; set; }

        /// <summary>
        ///     Until the current multiple config/class model breaks, this contains a
        ///     practically identical class with all of the configs and class references in it.
        ///     The other classes contain ONE config object and ONE reference to the class.
        ///     Eventually all classes will be removed and this one will balloon awaiting being
        ///     broken up into a more reasonable multiple classes, each containing ONE config.
        /// </summary>
        public IConfigData ConfigData { get; set; }

        /// <summary>
        /// Explicit ICriteria implementation backed by its own auto-property, separate from _debug.
        /// A value set through an ICriteria reference does not change the public Debug or the
        /// column visibility decided by the Init methods. A value read through ICriteria is false
        /// unless it was set that way.
        /// </summary>
        bool ICriteria.Debug { get; set; }

        /// <summary>
        /// Sets the debug flag, creates a new EvtaNex.Connection, an empty formatting list and an
        /// empty config location. Every other reference property stays null. No grid lists are
        /// built here, so callers must run the Init methods themselves.
        /// </summary>
        public Criteria(bool debug = false)
        {
            _debug = debug;
            // A fresh connection object per Criteria, so two instances never share a connection
            // unless a caller assigns the same one to both.
            ConnClass = new EvtaNex.Connection();
            FormattingCriteria = new List<FormatterCriteria>();
            // An empty string rather than null, so callers can use the location without a null
            // check before one is supplied.
            ConfigFilesLocations = string.Empty;
		}

        /// <summary>
        /// Chains to the bool constructor first, so the connection, formatting list and debug flag
        /// are in place before the filename is stored.
        /// </summary>
        public Criteria(string debugFilename, bool debug = false) : this(debug)
        {
            // A null filename becomes an empty string, so DebugFileName is never null after this
            // constructor.
            DebugFileName = debugFilename ?? string.Empty;
        }

        #region Setup GridView Cells and their definitions, colors, column header texts

        /// <summary>
        /// Builds three always-visible columns with fixed width 15 for the description-type setup
        /// grid. None of them depends on debug mode, and Enabled is false for all three.
        /// </summary>
        public void InitDescriptionTypeGridViewCells()
        {
            DescriptionTypeSetupGridViewCells = new List<DataGridCellProperties>();

            // The bound column is DescrTypeCode, but the header text comes from the
            // DescriptionType member. Renaming or re-describing one of these enum members affects
            // the binding and the header separately.
            DescriptionTypeSetupGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DescriptionTypeSqlFieldTypes.DescrTypeCode,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DescriptionTypeSqlFieldTypes.DescriptionType.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 1,
                Visible = true
            });
            // The data comes from the Description column, while the header is the description of
            // the Rule member.
            DescriptionTypeSetupGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DescriptionTypeSqlFieldTypes.Description,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DescriptionTypeSqlFieldTypes.Rule.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 2,
                Visible = true
            });

            // The cell type is the RulesTrxTypes enum, not a string, so the grid gets enum values.
            // The header is taken from the RuleType member.
            DescriptionTypeSetupGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DescriptionTypeSqlFieldTypes.TransactionType,
                CellType = typeof(RulesTrxTypes),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DescriptionTypeSqlFieldTypes.RuleType.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 3,
                Visible = true
            });
        }

        /// <summary>
        /// Defines the account lookup grid. Its headers use ToString on the enum, which gives the
        /// member name exactly as written, e.g. "DebitCredit", rather than the GetEnumDescription
        /// text the other grids use.
        /// </summary>
        public void InitAccountNumberGridViewCells()
        {
            AccountNumberDataGridViewCells = new List<DataGridCellProperties>();

            // The first two columns are strings, left-aligned and always visible. Only the third
            // column depends on debug mode.
            AccountNumberDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = AccountLookupSqlFieldNamesTypes.AccountNumber,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = AccountLookupSqlFieldNamesTypes.AccountNumber.ToString(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 1,
                Visible = true
            });
            AccountNumberDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = AccountLookupSqlFieldNamesTypes.DebitCredit,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = AccountLookupSqlFieldNamesTypes.DebitCredit.ToString(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 2,
                Visible = true
            });
			// The item number is an int, right-aligned, and shown only when the instance was built
			// with debug set to true.
			AccountNumberDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = AccountLookupSqlFieldNamesTypes.AccountItemNumber,
                CellType = typeof(int),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = AccountLookupSqlFieldNamesTypes.AccountItemNumber.ToString(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 3,
                Visible = _debug
            });
        }

        /// <summary>
        /// Defines the rules grid. Five diagnostic columns (TrxType, RuleId, AccountId, TrxAmount,
        /// Compare) follow the debug flag. Rule, UniqueAccountName, DisplayName, AccountNumber and
        /// RuleTrxType are always visible. Only the three account-related columns have Enabled set
        /// to true, and only AccountNumber is marked Lookupable.
        /// </summary>
        public void InitCurrentRulesGridViewCells()
        {
            CurrentRulesGridViewCells = new List<DataGridCellProperties>();

            // The first two entries are identifiers, right-aligned and hidden outside debug mode.
            CurrentRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.TrxType,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvCurrentRulesColumnNames.TrxType.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 1,
                Visible = _debug
            });
            CurrentRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.RuleId,
                CellType = typeof(Guid),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvCurrentRulesColumnNames.RuleId.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 2,
                Visible = _debug
            });
            // The rule text uses the SourceString cell type with length 100. It sets both a 200
            // width override and Fill auto-sizing; under WinForms Fill, the column takes a share
            // of the spare grid width.
            CurrentRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.Rule,
                CellType = typeof(SourceString),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvCurrentRulesColumnNames.Rule.GetEnumDescription(),
                FieldLength = 100,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 3,
                ColumnWidthOverride = 200,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Visible = true
            });
            // UniqueAccountName and DisplayName are the editable text columns. Both have length 30
            // and use Fill.
            CurrentRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.UniqueAccountName,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvCurrentRulesColumnNames.UniqueAccountName.GetEnumDescription(),
                FieldLength = 30,
                Lookupable = false,
                Enabled = true,
                ColumnPosition = 4,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Visible = true
            });
            CurrentRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.DisplayName,
                CellType = typeof(SourceString),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvCurrentRulesColumnNames.DisplayName.GetEnumDescription(),
                FieldLength = 30,
                Lookupable = false,
                Enabled = true,
                ColumnPosition = 5,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Visible = true
            });
            // Account numbers use the AccountNumber cell type with the pattern "###-####-####", a
            // length of 14, and the only Lookupable flag in this list.
            CurrentRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.AccountNumber,
                CellType = typeof(AccountNumber),
                FieldFormat = "###-####-####",
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvCurrentRulesColumnNames.AccountNumber.GetEnumDescription(),
                FieldLength = 14,
                Lookupable = true,
                Enabled = true,
                ColumnPosition = 6,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Visible = true
            });
            // AccountId, TrxAmount and Compare are internal values shown only in debug mode.
            CurrentRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.AccountId,
                CellType = typeof(Guid),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvCurrentRulesColumnNames.AccountId.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 7,
                Visible = _debug
            });
            CurrentRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.TrxAmount,
                CellType = typeof(decimal),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvCurrentRulesColumnNames.TrxAmount.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 8,
                Visible = _debug
            });
            CurrentRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.Compare,
                CellType = typeof(bool),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvCurrentRulesColumnNames.Compare.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 9,
                Visible = _debug
            });
            // The rule's transaction type, typed as the RulesTrxTypes enum, is always visible,
            // unlike the TrxType string column at the top.
            CurrentRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.RuleTrxType,
                CellType = typeof(RulesTrxTypes),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvCurrentRulesColumnNames.RuleTrxType.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 8,
                Visible = true
            });
        }

        /// <summary>
        /// Builds the same columns as InitCurrentRulesGridViewCells, entry for entry with identical
        /// settings, but as separate objects in a separate list. A change meant for both rules
        /// grids has to be made in both methods.
        /// </summary>
        public void InitAppliedRulesGridViewCells()
        {
            AppliedRulesGridViewCells = new List<DataGridCellProperties>();

            // Diagnostic identifiers, visible only in debug mode, exactly as in the current-rules
            // list.
            AppliedRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.TrxType,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvCurrentRulesColumnNames.TrxType.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 1,
                Visible = _debug
            });
            AppliedRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.RuleId,
                CellType = typeof(Guid),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvCurrentRulesColumnNames.RuleId.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 2,
                Visible = _debug
            });
            AppliedRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.Rule,
                CellType = typeof(SourceString),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvCurrentRulesColumnNames.Rule.GetEnumDescription(),
                FieldLength = 100,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 3,
                ColumnWidthOverride = 200,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Visible = true
            });
            AppliedRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.UniqueAccountName,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvCurrentRulesColumnNames.UniqueAccountName.GetEnumDescription(),
                FieldLength = 30,
                Lookupable = false,
                Enabled = true,
                ColumnPosition = 4,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Visible = true
            });
            AppliedRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.DisplayName,
                CellType = typeof(SourceString),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvCurrentRulesColumnNames.DisplayName.GetEnumDescription(),
                FieldLength = 30,
                Lookupable = false,
                Enabled = true,
                ColumnPosition = 5,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Visible = true
            });
            AppliedRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.AccountNumber,
                CellType = typeof(AccountNumber),
                FieldFormat = "###-####-####",
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvCurrentRulesColumnNames.AccountNumber.GetEnumDescription(),
                FieldLength = 14,
                Lookupable = true,
                Enabled = true,
                ColumnPosition = 6,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Visible = true
            });
            AppliedRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.AccountId,
                CellType = typeof(Guid),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvCurrentRulesColumnNames.AccountId.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 7,
                Visible = _debug
            });
            AppliedRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.TrxAmount,
                CellType = typeof(decimal),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvCurrentRulesColumnNames.TrxAmount.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 8,
                Visible = _debug
            });
            AppliedRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.Compare,
                CellType = typeof(bool),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvCurrentRulesColumnNames.Compare.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 9,
                Visible = _debug
            });
            AppliedRulesGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvCurrentRulesColumnNames.RuleTrxType,
                CellType = typeof(RulesTrxTypes),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvCurrentRulesColumnNames.RuleTrxType.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 8,
                Visible = true
            });
        }

        /// <summary>
        /// Defines the bank data grid. GridViewFlagType, BankDescription, DisplayName,
        /// AccountNumber and RuleTrxType are always shown. TrxType, AccountId, BankAmount,
        /// PerlAmount and Compare follow the debug flag. UniqueAccountName and UniqueAccountName2
        /// are hidden even in debug mode.
        /// </summary>
        public void InitBankDataGridViewCells()
        {
            BankDataGridViewCells = new List<DataGridCellProperties>();

            // This is the first entry in the list but carries ColumnPosition 8. List order and
            // position differ here. The width is fixed at 40 because AutoSizeMode is None.
            BankDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvBankDataColumnNames.GridViewFlagType,
                CellType = typeof(GridViewFlagTypes),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvBankDataColumnNames.GridViewFlagType.GetEnumDescription(),
                FieldLength = 50,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 8,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                ColumnWidthOverride = 40,
                Visible = true
            });
            BankDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvBankDataColumnNames.TrxType,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvBankDataColumnNames.TrxType.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 1,
                Visible = _debug
            });
            // The bank description is the wide column: length 100, width override 300, Fill.
            BankDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvBankDataColumnNames.BankDescription,
                CellType = typeof(SourceString),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvBankDataColumnNames.BankDescription.GetEnumDescription(),
                FieldLength = 100,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 2,
                ColumnWidthOverride = 300,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Visible = true
            });
            // Editable but always hidden (Visible is false, not _debug), so the column exists for
            // data binding without being shown.
            BankDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvBankDataColumnNames.UniqueAccountName,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvBankDataColumnNames.UniqueAccountName.GetEnumDescription(),
                FieldLength = 30,
                Lookupable = false,
                Enabled = true,
                ColumnPosition = 3,
                ColumnWidthOverride = 200,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Visible = false
            });
            // DisplayName has Fill turned off, so the width override of 300 sets its width.
            BankDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvBankDataColumnNames.DisplayName,
                CellType = typeof(SourceString),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvBankDataColumnNames.DisplayName.GetEnumDescription(),
                FieldLength = 30,
                Lookupable = false,
                Enabled = true,
                ColumnPosition = 4,
                ColumnWidthOverride = 300,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Visible = true
            });
            // The only Lookupable column in the bank grid. It uses the same account pattern and
            // length 14 as the rules grids.
            BankDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvBankDataColumnNames.AccountNumber,
                CellType = typeof(AccountNumber),
                FieldFormat = "###-####-####",
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvBankDataColumnNames.AccountNumber.GetEnumDescription(),
                FieldLength = 14,
                Lookupable = true,
                Enabled = true,
                ColumnPosition = 5,
                Visible = true
            });
            
            BankDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvBankDataColumnNames.AccountId,
                CellType = typeof(Guid),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvBankDataColumnNames.AccountId.GetEnumDescription(),
                FieldLength = 100,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 6,
                Visible = _debug
            });
            BankDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvBankDataColumnNames.BankAmount,
                CellType = typeof(decimal),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvBankDataColumnNames.BankAmount.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 8,
                Visible = _debug
            });
            BankDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvBankDataColumnNames.PerlAmount,
                CellType = typeof(decimal),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvBankDataColumnNames.PerlAmount.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 7,
                Visible = _debug
            });
            BankDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvBankDataColumnNames.Compare,
                CellType = typeof(bool),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvBankDataColumnNames.Compare.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 8,
                Visible = _debug
            });
            BankDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvBankDataColumnNames.RuleTrxType,
                CellType = typeof(RulesTrxTypes),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvBankDataColumnNames.RuleTrxType.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 7,
                Visible = true
            });
            // A second hidden account-name column, read-only and typed as SourceString, unlike the
            // string-typed UniqueAccountName.
            BankDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvBankDataColumnNames.UniqueAccountName2,
                CellType = typeof(SourceString),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvBankDataColumnNames.UniqueAccountName2.GetEnumDescription(),
                FieldLength = 100,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 8,
                ColumnWidthOverride = 300,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Visible = false
            });
        }

        /// <summary>
        /// Defines the pre-processor grid. Only the rule text and the flag column are always shown;
        /// batch, index and amount columns appear only in debug mode.
        /// </summary>
        public void InitPreprocessorWindowGridViewCells()
        {
            PreProcessorWindowGridViewCells = new List<DataGridCellProperties>();

            // BatchId is a right-aligned string that is visible only in debug mode.
            PreProcessorWindowGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreProcessorColumnNames.BatchId,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvPreProcessorColumnNames.BatchId.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 1,
                Visible = _debug
            });

            // The rule text allows length 600, the longest field in this class, and fills the
            // remaining grid width.
            PreProcessorWindowGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreProcessorColumnNames.Rule,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvPreProcessorColumnNames.Rule.GetEnumDescription(),
                FieldLength = 600,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 2,
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            });

            PreProcessorWindowGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreProcessorColumnNames.BPIndexId,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvPreProcessorColumnNames.BPIndexId.GetEnumDescription(),
                FieldLength = 30,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 3,
                Visible = _debug
            });

            PreProcessorWindowGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreProcessorColumnNames.TrxAmount,
                CellType = typeof(decimal),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvPreProcessorColumnNames.TrxAmount.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 4,
                Visible = _debug
            });

            // The flag column is placed last and has a fixed width of 40 with auto-size None, the
            // same settings as the flag column in the bank grid.
            PreProcessorWindowGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreProcessorColumnNames.GridViewFlagType,
                CellType = typeof(GridViewFlagTypes),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvPreProcessorColumnNames.GridViewFlagType.GetEnumDescription(),
                FieldLength = 50,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 5,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                ColumnWidthOverride = 40,
                Visible = true
            });
        }

        /// <summary>
        /// Defines the preview grid, the only list here with display formats for dates and amounts.
        /// The bank and Perl amount columns are Enabled and Lookupable. TrxType, Compare,
        /// MarkForDeletionFlag and AccountId follow the debug flag.
        /// </summary>
        public void InitPreviewDataGridViewCells()
        {
            PreviewDataGridViewCells = new List<DataGridCellProperties>();

            PreviewDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreviewDataColumnNames.TrxType,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvPreviewDataColumnNames.TrxType.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 1,
                Visible = _debug
            });

            // "MM/dd/yyyy" shows a two-digit month and day and a four-digit year. In .NET custom
            // date formats the slash is replaced by the current culture's date separator.
            PreviewDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreviewDataColumnNames.YearTrxDate,
                CellType = typeof(DateTime),
                FieldFormat = "MM/dd/yyyy",
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvPreviewDataColumnNames.YearTrxDate.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 2,
                Visible = true
            });

            PreviewDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreviewDataColumnNames.BankDescription,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvPreviewDataColumnNames.BankDescription.GetEnumDescription(),
                FieldLength = 100,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 2,
                Visible = true
            });

            // Editable account name with auto-size None, so its width is the fixed override of
            // 500.
            PreviewDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreviewDataColumnNames.UniqueAccountName,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                HeaderText = DgvPreviewDataColumnNames.UniqueAccountName.GetEnumDescription(),
                FieldLength = 30,
                Lookupable = false,
                Enabled = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                ColumnPosition = 3,
                ColumnWidthOverride = 500,
                Visible = true
            });

            // In this grid the account number is a plain string with no pattern and no lookup,
            // unlike the AccountNumber-typed columns in the rules and bank grids.
            PreviewDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreviewDataColumnNames.AccountNumber,
                CellType = typeof(string),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvPreviewDataColumnNames.AccountNumber.GetEnumDescription(),
                FieldLength = 30,
                Lookupable = false,
                Enabled = true,
                ColumnPosition = 4,
                Visible = true
            });

            // The two-section format puts negatives in parentheses without a minus sign: 1234.5
            // shows as "1,234.50" and -1234.5 as "(1,234.50)". The width is fixed at 100.
            PreviewDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreviewDataColumnNames.BankAmount,
                CellType = typeof(decimal),
                FieldFormat = "#,##0.00;(#,##0.00)",
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvPreviewDataColumnNames.BankAmount.GetEnumDescription(),
                FieldLength = 14,
                Lookupable = true,
                Enabled = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                ColumnPosition = 5,
                ColumnWidthOverride = 100,
                Visible = true
            });

            // Same amount format and fixed width as BankAmount. It is also editable and
            // Lookupable.
            PreviewDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreviewDataColumnNames.PerlAmount,
                CellType = typeof(decimal),
                FieldFormat = "#,##0.00;(#,##0.00)",
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvPreviewDataColumnNames.PerlAmount.GetEnumDescription(),
                FieldLength = 14,
                Lookupable = true,
                Enabled = true,
                ColumnPosition = 6,
                ColumnWidthOverride = 100,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Visible = true
            });

            // "#,##0" drops decimals and groups thousands, so 12345 shows as "12,345". The value
            // is stored as a decimal and is read-only.
            PreviewDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreviewDataColumnNames.GPDocumentNbr,
                CellType = typeof(decimal),
                FieldFormat = "#,##0",
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvPreviewDataColumnNames.GPDocumentNbr.GetEnumDescription(),
	     		FieldLength = 100,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 6,
                Visible = true
            });

            PreviewDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreviewDataColumnNames.Compare,
                CellType = typeof(decimal),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvPreviewDataColumnNames.Compare.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 7,
                Visible = _debug
            });

            // The deletion flag is a bool column that is hidden unless debug mode is on.
            PreviewDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreviewDataColumnNames.MarkForDeletionFlag,
                CellType = typeof(bool),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvPreviewDataColumnNames.MarkForDeletionFlag.GetEnumDescription(),
                FieldLength = 15,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 8,
                Visible = _debug
            });
            // AccountId is the last entry: a Guid of length 100 that is visible only in debug
            // mode.
            PreviewDataGridViewCells.Add(new DataGridCellProperties()
            {
                Column = DgvPreviewDataColumnNames.AccountId,
                CellType = typeof(Guid),
                FieldFormat = string.Empty,
                Alignment = DataGridViewContentAlignment.MiddleRight,
                HeaderText = DgvPreviewDataColumnNames.AccountId.GetEnumDescription(),
                FieldLength = 100,
                Lookupable = false,
                Enabled = false,
                ColumnPosition = 9,
                Visible = _debug
            });
        }

        #endregion Setup GridView Cells and their definitions, colors, column header texts

        /// <summary>
        /// Returns a new one-entry list on every call and leaves the FormattingCriteria property
        /// untouched. A caller that wants these criteria on the instance must assign the result
        /// itself.
        /// </summary>
        public  List<FormatterCriteria> ReadFormattingCriteria()
        {
            // The single entry uses the OFXData import type. Its second constructor argument is
            // the literal text "Something".
            return new List<FormatterCriteria>()
            {
                new FormatterCriteria("OFX", "Something", ImportFileTypes.OFXData)
                {
                    // The entry reads one line and uses the StartsWith pattern type with the
                    // search text "OFXHEADER:".
                    LinesToRead = 1,
                    PatternType = ImportPatternTypes.StartsWith,
                    StringToSearchFor = "OFXHEADER:"
                }
            };
        }

        /// <summary>
        /// The text is built by the shared PropertiesToString helper from this instance, so its
        /// content depends on that helper and on the current property values.
        /// </summary>
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
