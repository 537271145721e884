using System.Linq;
using System.Windows.Forms;

namespace Infra.TypeExtension
{
    public static class DataGridViewExtension
    {
        /// <summary>
        /// Makes the row the current one (keeping the current column when it is visible); setting
        /// the current cell also scrolls the row into view. An index outside the grid is ignored.
        /// </summary>
        public static void SelectRow(this DataGridView grid, int indice)
        {
            if (grid == null || indice < 0 || indice >= grid.RowCount)
                return;

            var linha = grid.Rows[indice];
            if (!linha.Visible)
                return;

            var coluna = grid.CurrentCell != null && grid.Columns[grid.CurrentCell.ColumnIndex].Visible
                ? grid.CurrentCell.ColumnIndex
                : grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Index).DefaultIfEmpty(-1).First();
            if (coluna < 0)
                return;

            grid.ClearSelection();
            grid.CurrentCell = linha.Cells[coluna];
            linha.Cells[coluna].Selected = true;
        }

        /// <summary>
        /// Index of the current row, or of the first selected cell's row when there is no current
        /// cell; -1 when nothing is selected.
        /// </summary>
        public static int SelectedIndex(this DataGridView grid)
        {
            if (grid == null)
                return -1;

            if (grid.CurrentCell != null)
                return grid.CurrentCell.RowIndex;

            return grid.SelectedCells.Count > 0 ? grid.SelectedCells[0].RowIndex : -1;
        }
    }
}
