namespace IxsaVan.DialogModel
{
    public class DialogResponse
    {
        public bool Success { get; set; }

        public DialogResponse() { }
        public DialogResponse(bool? success)
        {
            // A null result from the dialog counts as failure.
            Success = success ?? false;
        }
    }
}
