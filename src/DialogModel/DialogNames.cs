/*
 * Declares one string constant whose value matches its own member name.
 */
namespace IxsaVan.DialogModel {
    public static class DialogNames{
        public const string Anotacao = "Anotacao";
    }
}
