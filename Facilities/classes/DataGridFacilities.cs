using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Facilities.classes
{
    /// <summary>
    /// Row selection helpers for DataGridView, callable as static methods or as extensions.
    /// </summary>
    public static class DataGridFacilities
    {
        /// <summary>
        /// Makes the row current and the only one selected, scrolling it into view. A negative
        /// index or an empty grid selects nothing; an index past the end selects the last row.
        /// </summary>
        public static void SelectRow(this DataGridView grid, int indice)
        {
            if (indice < 0 || grid.RowCount == 0)
            {
                return;
            }

            if (indice >= grid.RowCount)
            {
                indice = grid.RowCount - 1;
            }

            var linha = grid.Rows[indice];
            var primeiraCelulaVisivel = linha.Cells.Cast<DataGridViewCell>()
                .Where(c => c.Visible)
                .OrderBy(c => c.OwningColumn.DisplayIndex)
                .FirstOrDefault();

            if (primeiraCelulaVisivel != null)
            {
                grid.CurrentCell = primeiraCelulaVisivel;
            }

            grid.ClearSelection();
            linha.Selected = true;
        }

        /// <summary>
        /// The index of the current row, else of the first selected cell's row, else -1.
        /// </summary>
        public static int SelectedIndex(this DataGridView grid)
        {
            if (grid.CurrentCell != null)
            {
                return grid.CurrentCell.RowIndex;
            }

            if (grid.SelectedCells.Count > 0)
            {
                return grid.SelectedCells[0].RowIndex;
            }

            return -1;
        }

        /// <summary>
        /// The indexes of the selected rows (or of the rows of the selected cells), ascending and
        /// without the new-row placeholder.
        /// </summary>
        public static List<int> SelectedIndexes(this DataGridView grid)
        {
            var indices = grid.SelectedRows.Count > 0
                ? grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index)
                : grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex);

            return indices
                .Where(i => i >= 0 && i != grid.NewRowIndex)
                .Distinct()
                .OrderBy(i => i)
                .ToList();
        }

        /// <summary>
        /// The index of the last data row, not counting the new-row placeholder; -1 when empty.
        /// </summary>
        public static int LastRowIndex(this DataGridView grid)
        {
            return grid.NewRowIndex >= 0 ? grid.NewRowIndex - 1 : grid.RowCount - 1;
        }

        /// <summary>
        /// Lets long header texts break into lines, with the header row growing to fit them.
        /// </summary>
        public static void WrapColumnHeaders(this DataGridView grid)
        {
            grid.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        }
    }
}
