namespace Presentation.Infra.Context
{
    /// <summary>
    /// Facts about the running application that the screens show.
    /// </summary>
    public static class Context
    {
        /// <summary>
        /// The application's name, used as the caption of messages and exports.
        /// </summary>
        public static string NomeDoAplicativo => "IxsaVan";
    }
}
