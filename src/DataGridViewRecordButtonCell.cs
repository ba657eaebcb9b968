/*
 * Provides a grid button cell that draws a record on/off image instead of text, or only a blank
 * background and border when disabled. Record and Enabled hold the state, changing either repaints
 * the cell through its owning grid, and Paint reads both to choose what to draw.
 */
namespace StreamingServerServiceConfigurationToolWCF
{
	using StreamingServerServiceConfigurationToolWCF.Properties;
	using System.Drawing;
	using System.Windows.Forms;

	public class DataGridViewRecordButtonCell : DataGridViewButtonCell
	{
		private bool _record = false;
		public bool Record
		{
			get { return _record; }
			set
			{
				// Only an actual change triggers a repaint, and only once the cell belongs to a
				// grid.
				if (this._record != value)
				{
					this._record = value;

					if (this.DataGridView != null)
						this.DataGridView.InvalidateCell(this);
				}
			}
		}

		private bool _enabled = true;
		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				if (this._enabled != value)
				{
					this._enabled = value;
					if (this.DataGridView != null)
						this.DataGridView.InvalidateCell(this);
				}
			}
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			if (_enabled)
			{
				// Passing an empty formatted value draws the button face without text, leaving
				// room for the image.
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, string.Empty, errorText, cellStyle, advancedBorderStyle, paintParts);
				using (Image img = this.Record ? Resources.recordon : Resources.recordoff)
				{
					// Centers the image: a 30x20 cell with a 16x16 image draws it at offset (7,
					// 2).
					graphics.DrawImage(img, cellBounds.X + (cellBounds.Width - img.Width) / 2, cellBounds.Y + (cellBounds.Height - img.Height) / 2, img.Width, img.Height);
				}
			}
			else
			{
				// Disabled cells draw no button face, painting only the background and border
				// parts that were requested.
				if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
				{
					using (SolidBrush backgroundBrush = new SolidBrush(cellStyle.BackColor))
					{
						graphics.FillRectangle(backgroundBrush, cellBounds);
					}
				}
				if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
				{
					this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
				}
			}
		}

		public override object Clone()
		{
			DataGridViewRecordButtonCell result = (DataGridViewRecordButtonCell)base.Clone();
			// Copies the custom state that the base clone does not carry over.
			result.Record = this.Record;
			result.Enabled = this.Enabled;
			return result;
		}
	}
}
