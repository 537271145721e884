namespace DataTransfer.DTO
{
    public class PropriedadesDeDocumentoCompartilhadoDTO
    {
    }
}
