/*
 * Carries a request for a named dialog, with an optional data object and a list of extra
 * parameters. Every constructor creates that list, so Parameters is not null after construction.
 * Only the three-argument form puts a first entry in it.
 */
using System.Collections.Generic;

namespace IxsaVan.DialogModel
{
    public class DialogRequest
    {
        public string DialogName { get; set; }
        public object Data { get; set; }
        public List<object> Parameters { get; private set; }

        public DialogRequest()
        {
            Parameters = new List<object>();
        }

        public DialogRequest(string dialogName)
        {
            DialogName = dialogName;
            Parameters = new List<object>();
        }

        public DialogRequest(string dialogName, object data, object param1)
        {
            DialogName = dialogName;
            Data = data;
            Parameters = new List<object>();
            Parameters.Add(param1);
        }
    }
}
