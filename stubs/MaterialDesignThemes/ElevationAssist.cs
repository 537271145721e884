// Stands in for the MaterialDesignThemes library (namespace MaterialDesignThemes.Wpf), which no
// registry serves here. It keeps only what the program names: the Elevation attached property that
// SelecaoDeLoteDeEstoqueView sets on itself. The library's styles read it to draw a shadow; the
// program loads no such styles, so the value is stored on the window and nothing draws from it.
using System.Windows;

namespace MaterialDesignThemes.Wpf
{
    public enum Elevation
    {
        Dp0
    }

    public static class ElevationAssist
    {
        public static readonly DependencyProperty ElevationProperty = DependencyProperty.RegisterAttached(
            "Elevation", typeof(Elevation), typeof(ElevationAssist), new PropertyMetadata(Elevation.Dp0));

        public static void SetElevation(DependencyObject element, Elevation value)
        {
            element.SetValue(ElevationProperty, value);
        }
    }
}
