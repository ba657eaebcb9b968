/*
 * Column whose new cells are record button cells, with a 30-pixel default width.
 */
using System.Windows.Forms;

namespace StreamingServerServiceConfigurationToolWCF
{
	public class DataGridViewRecordButtonColumn : DataGridViewButtonColumn
	{
		public DataGridViewRecordButtonColumn()
		{
			this.CellTemplate = new DataGridViewRecordButtonCell();
			this.Width = 30;
		}
	}
}
