/*
 * Every image property is expression-bodied, so each read runs Imagem and returns a new bitmap;
 * nothing is cached or shared, and two reads of the same name give two distinct objects.
 */
using System.Drawing;

namespace IxsaVan.Properties
{
    /// <summary>
    /// The images the screens name. The product's images are not here, so each name returns a
    /// blank 16x16 placeholder.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Reading a property more than once, as when two buttons both use add_18, allocates one
        /// bitmap per read.
        /// </summary>
        public static Bitmap add_18 => Imagem();
        public static Bitmap adiciona_linha => Imagem();
        public static Bitmap application_form_magnify => Imagem();
        public static Bitmap application_side_expand => Imagem();
        public static Bitmap atualizar => Imagem();
        public static Bitmap baseline_get_app_black_18dp => Imagem();
        public static Bitmap baseline_menu_black_18dp => Imagem();
        public static Bitmap baseline_refresh_black_18dp => Imagem();
        public static Bitmap copiar => Imagem();
        public static Bitmap database_edit => Imagem();
        public static Bitmap disk => Imagem();
        public static Bitmap drive_delete => Imagem();
        public static Bitmap drive_edit => Imagem();
        public static Bitmap edit_clear => Imagem();
        public static Bitmap editar => Imagem();
        public static Bitmap excel => Imagem();
        public static Bitmap excluir => Imagem();
        public static Bitmap folder => Imagem();
        public static Bitmap ic_clear_black_18dp_1x => Imagem();
        public static Bitmap incluir => Imagem();
        public static Bitmap link_go => Imagem();
        public static Bitmap money_dollar => Imagem();
        public static Bitmap page_white_acrobat => Imagem();
        public static Bitmap page_white_delete => Imagem();
        public static Bitmap page_white_excel => Imagem();
        public static Bitmap procurar => Imagem();
        public static Bitmap remove_linha => Imagem();
        public static Bitmap script => Imagem();
        public static Bitmap search_16 => Imagem();
        public static Bitmap stock_list_enum_restart => Imagem();
        public static Bitmap text_columns => Imagem();

        /// <summary>
        /// Each call allocates a Bitmap that holds a GDI+ handle, which stays alive until the
        /// caller or the garbage collector disposes it.
        /// </summary>
        private static Bitmap Imagem()
        {
            // The default pixel format is 32-bit ARGB with every pixel zero, so the image is fully
            // transparent.
            return new Bitmap(16, 16);
        }
    }
}
