/*
 * Defines a grid column that pairs text with an image: it sets a DataGridViewTextAndImageCell as
 * its cell template and stores the image and its size. Assigning Image also widens the default
 * cell style's left padding to the image width, and Clone carries both fields into copies.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EzBankRec.DataModel.Models
{
	public class DataGridViewTextAndImageColumn : DataGridViewTextBoxColumn
	{
		Image imageValue;
		Size imageSize;

		public DataGridViewTextAndImageColumn() : base()
		{
			this.CellTemplate = new DataGridViewTextAndImageCell();
		}

		public override object Clone()
		{
			DataGridViewTextAndImageColumn c =
				base.Clone() as DataGridViewTextAndImageColumn;
			// The base clone has no knowledge of these private fields, so without these lines a
			// copied column would lose its image.
			c.imageValue = this.imageValue;
			c.imageSize = this.imageSize;
			return c;
		}

		public Image Image
		{
			get
			{
				return this.imageValue;
			}
			set
			{
				if (this.Image != value)
				{
					this.imageValue = value;
					// A null value clears the image and leaves an empty size.
					this.imageSize = value != null ? value.Size : Size.Empty;
					// Only the left padding changes, and only when an inherited style exists; a
					// 16-pixel-wide image gives left padding 16 while top, right and bottom keep
					// their inherited values.
					if (this.InheritedStyle != null)
					{
						Padding inheritedPadding = this.InheritedStyle.Padding;
						this.DefaultCellStyle.Padding = new Padding(this.imageSize.Width,
							inheritedPadding.Top, inheritedPadding.Right,
							inheritedPadding.Bottom);
					}
				}
			}
		}

		private DataGridViewTextAndImageCell TextAndImageCellTemplate
		{
			get
			{
				return this.CellTemplate as DataGridViewTextAndImageCell;
			}
		}

		internal Size ImageSize
		{
			get
			{
				return this.imageSize;
			}
		}
	}
}
