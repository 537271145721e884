using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A list of rural properties.
    /// </summary>
    public class ImoveisRuraisDTO
    {
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            public int Id { get; set; }

            public string Nome { get; set; }
        }
    }
}
