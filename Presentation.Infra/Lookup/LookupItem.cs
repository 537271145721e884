namespace Presentation.Infra.Lookup
{
    /// <summary>
    /// One option of a lookup control: the id that is stored and the text the user sees and types.
    /// </summary>
    public class LookupItem
    {
        public int Id { get; set; }

        public string Descricao { get; set; }

        public override string ToString()
        {
            return Descricao;
        }
    }
}
