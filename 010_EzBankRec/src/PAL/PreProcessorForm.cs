using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;

using EvtaNex;
using EvtaNex.Logging;
using EvtaNex.Sql;

namespace EzBankRec.PAL
{
    /// <summary>
    /// Description filter setup (Setup › Description Filter Setup): a filter turns a bank description
    /// into the text the editor works with. Each filter is a pre-processor source string with its
    /// commands, as the editor's commander reads them: each command removes characters and puts one
    /// character (DataEntryChar) in their place; the result text is also kept as a CommanderResult
    /// string.
    /// </summary>
    public class PreProcessorForm : Form, ICallableForm
    {
        #region Fields

        private readonly ListBox lstFilters = new ListBox { Dock = DockStyle.Fill };
        private readonly TextBox txtFilter = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox txtResult = new TextBox { Dock = DockStyle.Fill };
        private readonly Button pbSave = new Button { Text = "&Save" };
        private readonly Button pbDelete = new Button { Text = "&Delete" };
        private readonly Button pbClose = new Button { Text = "&Close" };

        /// <summary>The filters shown in the list, in list order.</summary>
        private List<PreProcessorFilter> _filters = new List<PreProcessorFilter>();

        #endregion Fields

        #region Events

        public event EventHandler<SourceStringChangedEventArgs> SavedData;

        public event EventHandler<SourceStringChangedEventArgs> DeletedData;

        #endregion Events

        #region Properties

        public Criteria Criteria { get; set; }

        public ICallingForm ParentFormObject { get; set; }

        #endregion Properties

        #region Constructor

        public PreProcessorForm(Criteria criteria)
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            Criteria = criteria ?? throw new ArgumentNullException(nameof(criteria));

            Text = "Description Filter Setup";
            Width = 600;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            layout.Controls.Add(lstFilters, 0, 0);
            layout.SetColumnSpan(lstFilters, 2);
            layout.Controls.Add(new Label { Text = "Description", AutoSize = true }, 0, 1);
            layout.Controls.Add(txtFilter, 1, 1);
            layout.Controls.Add(new Label { Text = "Becomes", AutoSize = true }, 0, 2);
            layout.Controls.Add(txtResult, 1, 2);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { pbSave, pbDelete, pbClose });
            layout.Controls.Add(buttons, 0, 3);
            layout.SetColumnSpan(buttons, 2);
            Controls.Add(layout);

            pbSave.Click += (s, e) => Run(Save);
            pbDelete.Click += (s, e) => Run(Delete);
            pbClose.Click += (s, e) => Close();
            lstFilters.SelectedIndexChanged += LstFilters_SelectedIndexChanged;
            Load += (s, e) => Run(LoadFilters);
            FormClosed += PreProcessorForm_FormClosed;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Reads every filter: the commands of sequence 1, the pre-processor string each names, and
        /// the result its commands give that string.
        /// </summary>
        internal void LoadFilters()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            using (var sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
            {
                sqlConn.Open();
                _filters = EbrPreCommandsMaster.Get(Criteria.ConnClass, sqlConn, 0, int.MaxValue)
                    .Where(r => r.Sequence == 1)
                    .ToList()
                    // Get yields each command set once per range it holds.
                    .GroupBy(r => r.PreProcessID).Select(g => g.First())
                    .Select(cmd => new PreProcessorFilter
                    {
                        PreProcessID = cmd.PreProcessID,
                        Filter = EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, SourceStringTypes.PreProcessor, cmd.SourceStringID).FirstOrDefault(),
                    })
                    .Where(r => r.Filter != null)
                    .ToList();
                _filters.ForEach(r => r.Result = EbrCommandProcessorMain.Get(Criteria.ConnClass, sqlConn, r.Filter.Value, Criteria.CheckbookID, false, true, false)
                    .Where(m => m.PreProcessorID == r.PreProcessID).Select(m => m.NewString).FirstOrDefault());
            }

            lstFilters.Items.Clear();
            _filters.ForEach(r => lstFilters.Items.Add($"{r.Filter.Value}  =>  {r.Result}"));
        }

        /// <summary>
        /// Saves the description and result on the screen as a filter. The description must not be
        /// empty.
        /// </summary>
        internal SourceStringChangedEventArgs Save()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            if (string.IsNullOrWhiteSpace(txtFilter.Text))
            {
                throw new ArgumentException("Enter the description the filter matches.");
            }

            var filter = new SourceString { ID = Guid.NewGuid(), Value = txtFilter.Text.Trim() };
            var result = new SourceString { ID = Guid.NewGuid(), Value = txtResult.Text.Trim(), Preprocessed = true, HasCommanderResult = true };

            using (var sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
            {
                sqlConn.Open();

                // A description already stored as a filter string keeps its ID.
                EbrSourceStringsMaster.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, filter.Value, SourceStringTypes.PreProcessor)
                    .ToList().ForEach(r => filter.ID = r.SourceStringID);

                EbrSourceStringsMaster.Write(Criteria.ConnClass, sqlConn, new SelreRioDataEditorSourceString
                {
                    CheckBookID = Criteria.CheckbookID.Trim(),
                    SourceString = filter.Value,
                    SourceStringID = filter.ID,
                    StringType = (byte)SourceStringTypes.PreProcessor
                });

                EbrSourceStringsMaster.Write(Criteria.ConnClass, sqlConn, new SelreRioDataEditorSourceString
                {
                    CheckBookID = Criteria.CheckbookID.Trim(),
                    SourceString = result.Value,
                    SourceStringID = result.ID,
                    StringType = (byte)SourceStringTypes.CommanderResult
                });

                // The first command removes the whole description and puts the result's first
                // character in its place; each further command adds the next character.
                var preProcessID = Guid.NewGuid();
                for (int i = 0; i < Math.Max(result.Value.Length, 1); i++)
                {
                    EbrPreCommandsMaster.Write(Criteria.ConnClass, sqlConn, new SelreRioDataEditorCommandsMaster
                    {
                        PreProcessID = preProcessID,
                        SourceStringID = filter.ID,
                        Sequence = i + 1,
                        StartPosition = i,
                        EndPosition = i == 0 ? filter.Value.Length : i,
                        DestinationPosition = i,
                        DataEntryChar = result.Value.Length == 0 ? string.Empty : result.Value.Substring(i, 1)
                    });
                }
            }

            var args = new SourceStringChangedEventArgs { OldSourceString = filter, NewSourceString = result, Deleted = false };
            LoadFilters();
            SavedData?.Invoke(this, args);
            return args;
        }

        /// <summary>
        /// Deletes the filter selected in the list.
        /// </summary>
        internal SourceStringChangedEventArgs Delete()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            if (lstFilters.SelectedIndex < 0)
            {
                throw new ArgumentException("Select the filter to delete.");
            }

            var filter = _filters[lstFilters.SelectedIndex];

            using (var sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
            {
                sqlConn.Open();
                EbrPreCommandsMaster.Delete(Criteria.ConnClass, sqlConn, filter.PreProcessID);
                // Descriptions already run through the filter must not keep its result.
                EbrFilterCacheMaster.Delete(Criteria.ConnClass, sqlConn, filter.PreProcessID, FilterCacheTypes.preProcessID);
            }

            var args = new SourceStringChangedEventArgs { OldSourceString = filter.Filter, NewSourceString = new SourceString { Value = string.Empty }, Deleted = true };
            LoadFilters();
            DeletedData?.Invoke(this, args);
            return args;
        }

        /// <summary>
        /// Runs a button's work, showing any error the way the other windows do.
        /// </summary>
        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                EvtaNex.Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        private void Run(Func<SourceStringChangedEventArgs> action) => Run(() => { action(); });

        private void LstFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstFilters.SelectedIndex < 0) return;
            txtFilter.Text = _filters[lstFilters.SelectedIndex].Filter.Value;
            txtResult.Text = _filters[lstFilters.SelectedIndex].Result;
        }

        private void PreProcessorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The parent opens a new window only while the handle it keeps for this one is zero.
            if (ParentFormObject?.ChildFormWindowHandle != null)
            {
                ParentFormObject.ChildFormWindowHandle[(int)ChildHandles.ChildPreprocessor] = IntPtr.Zero;
            }
        }

        public void HandleClose()
        {
            Close();
        }

        /// <summary>Fills the screen's fields, as a user would type them.</summary>
        internal void SetFields(string description, string result)
        {
            txtFilter.Text = description;
            txtResult.Text = result;
        }

        /// <summary>Selects a filter of the list by its description.</summary>
        internal void SelectFilter(string description)
        {
            lstFilters.SelectedIndex = _filters.FindIndex(r => r.Filter.Value == description);
        }

        #endregion Methods

        /// <summary>One filter of the list.</summary>
        private class PreProcessorFilter
        {
            public Guid PreProcessID { get; set; }
            public SourceString Filter { get; set; }
            public string Result { get; set; }
        }
    }
}
