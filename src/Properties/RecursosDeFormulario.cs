using System;
using System.ComponentModel;
using System.Drawing;

namespace IxsaVan.Properties
{
    /// <summary>
    /// Stands for a form's designer resources (.resx), which are not here: every image a designer
    /// asks for by name is a blank 16x16 placeholder, as in Resources.
    /// </summary>
    public class RecursosDeFormulario : ComponentResourceManager
    {
        public RecursosDeFormulario(Type tipo) : base(tipo)
        {
        }

        public override object GetObject(string nome)
        {
            return new Bitmap(16, 16);
        }
    }
}
