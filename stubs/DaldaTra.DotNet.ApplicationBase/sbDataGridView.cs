// Stand-in for the maker's DaldaTra.DotNet.ApplicationBase.DataGrid.sbDataGridView (not to be had):
// a DataGridView with the one member that dbAnalyst calls.
using System.Windows.Forms;

namespace DaldaTra.DotNet.ApplicationBase.DataGrid
{
    public class sbDataGridView : DataGridView
    {
        // Sizes each column to its header and cells, no wider than maxChars characters of the grid's font
        public void AutoSizeCols(int maxChars)
        {
            int maxWidth = TextRenderer.MeasureText(new string('x', maxChars), Font).Width;
            foreach (DataGridViewColumn col in Columns)
            {
                AutoResizeColumn(col.Index, DataGridViewAutoSizeColumnMode.AllCells);
                if (col.Width > maxWidth)
                    col.Width = maxWidth;
            }
        }
    }
}
