/*
 * Thin wrapper over a Janus GridEXRow giving edit begin and end, the bound DataRowView and cell
 * values read and written by column key.
 */
using System.Data;
using Janus.Windows.GridEX;


namespace lib.ui.control
{
	public class UIGridRow
	{
		private GridEXRow gridRow;
		public UIGridRow(GridEXRow a_gridRow)
		{
			gridRow = a_gridRow;
			return;
		}

		public void beginEdit()
		{
			gridRow.BeginEdit();
		}

		public void endEdit()
		{
			gridRow.EndEdit();
		}
		public DataRowView getDataRowView()
		{
			return (DataRowView)gridRow.DataRow;
		}

		public object this[string a_column]
		{
			get
			{
				return gridRow.Cells[a_column].Value;
			}
			set
			{
				gridRow.Cells[a_column].Value=value;
			}
		}
	}
}
