using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.Proxy;
using Newtonsoft.Json;

namespace Domain.dto
{
    /// <summary>
    /// The stock cards that exist, as a tree: storage locations, their items and, for items
    /// controlled by lot, their lots.
    /// </summary>
    public class ArvoreDeEstoqueDTO
    {
        public List<Local> Locais { get; set; } = new List<Local>();

        /// <summary>
        /// One card per location and item, or per location, item and lot when the item has lots,
        /// built from the tree so nodes added on the client are included.
        /// </summary>
        [JsonIgnore]
        public List<FichaDeEstoqueProxy> FichasProxy
        {
            get
            {
                var fichas = new List<FichaDeEstoqueProxy>();
                foreach (var local in Locais ?? new List<Local>())
                {
                    foreach (var item in local.Itens ?? new List<Item>())
                    {
                        if (item.Lotes == null)
                        {
                            fichas.Add(new FichaDeEstoqueProxy { IdLocal = local.Id, IdItem = item.Id, IdLote = null, NumeroDoLote = null });
                            continue;
                        }
                        foreach (var lote in item.Lotes)
                        {
                            fichas.Add(new FichaDeEstoqueProxy { IdLocal = local.Id, IdItem = item.Id, IdLote = lote.Id, NumeroDoLote = lote.Numero });
                        }
                    }
                }
                return fichas;
            }
        }

        /// <summary>
        /// Adds a location node to Locais and returns it. Its Itens list is left for the caller.
        /// </summary>
        public Local AdicionaLocal(int id, string nome)
        {
            if (Locais == null)
                Locais = new List<Local>();
            var local = new Local { Id = id, Nome = nome };
            Locais.Add(local);
            return local;
        }

        /// <summary>
        /// Adds an item node under the location and returns it. Its Lotes list is left null, which
        /// marks an item without lots.
        /// </summary>
        public Item AdicionaItem(Local local, int id, string nome)
        {
            if (local.Itens == null)
                local.Itens = new List<Item>();
            var item = new Item { Id = id, Nome = nome };
            local.Itens.Add(item);
            return item;
        }

        /// <summary>
        /// Only creates the lot node; the caller adds it to the item's Lotes.
        /// </summary>
        public Lote AdicionaLote(Item item, int id, string numero, DateTime? dataDeValidade)
        {
            return new Lote { Id = id, Numero = numero, DataDeValidade = dataDeValidade };
        }

        public class Local
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public List<Item> Itens { get; set; }
        }

        public class Item
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            /// <summary>
            /// Null for items not controlled by lot.
            /// </summary>
            public List<Lote> Lotes { get; set; }
        }

        public class Lote
        {
            public int Id { get; set; }
            public string Numero { get; set; }
            public DateTime? DataDeValidade { get; set; }
        }
    }
}
