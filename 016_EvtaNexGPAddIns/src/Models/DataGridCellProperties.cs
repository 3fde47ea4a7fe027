using System;
using System.Windows.Forms;

namespace EzBankRec.DataModel.Models
{
	/// <summary>
	/// Implements properties for a cell
	/// </summary>
	public class DataGridCellProperties
	{
		/// <value>
		/// Value representing the Column
		/// </value>
		public Enum Column { get; set; }
		/// <value>
		/// Value representing the FieldLength
		/// </value>
		public int FieldLength { get; set; }
		/// <value>
		/// Value representing the FieldFormat
		/// </value>
		public string FieldFormat { get; set; }
		/// <value>
		/// Value representing the CellType
		/// </value>
		public Type CellType { get; set; }
		/// <value>
		/// Value representing the Alignment
		/// </value>
		public DataGridViewContentAlignment Alignment { get; set; }
		/// <value>
		/// Value representing the HeaderText
		/// </value>
		public string HeaderText { get; set; }
		/// <value>
		/// Value representing the Lookupable
		/// </value>
		public bool Lookupable { get; set; }
		/// <value>
		/// Value representing the Enabled
		/// </value>
		public bool Enabled { get; set; }
		/// <value>
		/// Value representing the ColumnPosition
		/// </value>
		public int ColumnPosition { get; set; }
		/// <value>
		/// Value representing the ColumnWidthOverride
		/// </value>
		public int ColumnWidthOverride { get; set; }
		/// <value>
		/// Value representing the Visible
		/// </value>
		public bool Visible { get; set; }
		/// <value>
		/// Value representing the AutoSizeMode
		/// </value>
		public DataGridViewAutoSizeColumnMode AutoSizeMode { get; set; }
		/// <value>
		/// Value representing the SortMode
		/// </value>
		public DataGridViewColumnSortMode SortMode { get; set; }

		/// <summary>
		/// Default Constructor
		/// </summary>
		public DataGridCellProperties()
		{
			// Columns start visible and editable; callers hide or lock them explicitly rather than
			// having to opt in.
			this.Visible = true;
			this.Enabled = true;
			this.Lookupable = false;
			// AllCells sizes each column to fit every cell's content, so large grids pay a
			// measuring cost unless a caller changes the mode.
			this.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			this.SortMode = DataGridViewColumnSortMode.Automatic;
			// -1 marks that no width override is set, so a real override is any value from zero
			// up.
			this.ColumnWidthOverride = -1;
		} // End of DataGridCellProperties
	}
}
