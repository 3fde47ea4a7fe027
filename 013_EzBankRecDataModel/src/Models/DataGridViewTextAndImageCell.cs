using System.Drawing;
using System.Windows.Forms;

namespace EzBankRec.DataModel.Models
{
	/// <summary>
	/// Text box cell that draws an image at its left edge, beside the text; without an image of its
	/// own it draws the one of its DataGridViewTextAndImageColumn.
	/// </summary>
	public class DataGridViewTextAndImageCell : DataGridViewTextBoxCell
	{
		Image imageValue;
		Size imageSize;

		/// <summary>
		/// The base clone does not copy the private image fields, so they are copied here.
		/// </summary>
		public override object Clone()
		{
			DataGridViewTextAndImageCell c = base.Clone() as DataGridViewTextAndImageCell;
			c.imageValue = this.imageValue;
			c.imageSize = this.imageSize;
			return c;
		}

		public Image Image
		{
			get
			{
				if (this.OwningColumn == null || this.OwningTextAndImageColumn == null)
				{
					return imageValue;
				}

				return this.imageValue ?? this.OwningTextAndImageColumn.Image;
			}
			set
			{
				if (this.imageValue != value)
				{
					this.imageValue = value;
					this.imageSize = value?.Size ?? Size.Empty;
					Padding inheritedPadding = this.InheritedStyle.Padding;
					this.Style.Padding = new Padding(imageSize.Width, inheritedPadding.Top, inheritedPadding.Right, inheritedPadding.Bottom);
				}
			}
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
			DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			// Paint the base content, then the image over the left padding.
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

			if (this.Image != null)
			{
				System.Drawing.Drawing2D.GraphicsContainer container = graphics.BeginContainer();
				graphics.SetClip(cellBounds);
				graphics.DrawImageUnscaled(this.Image, cellBounds.Location);
				graphics.EndContainer(container);
			}
		}

		private DataGridViewTextAndImageColumn OwningTextAndImageColumn => this.OwningColumn as DataGridViewTextAndImageColumn;
	}
}
