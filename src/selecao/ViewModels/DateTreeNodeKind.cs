/*
 * Default underlying values run from 0 to 3: Year, Month, Day, then Blanks.
 */
namespace IxsaVan.selecao.ViewModels {
	public enum DateTreeNodeKind {
		Year, Month, Day, Blanks
	}
}
