using System;
using System.Windows.Controls;
using System.Windows.Threading;
using IxsaVan.Interfaces;

namespace IxsaVan.UserControls
{
    /// <summary>
    /// Search box: the typed text goes to the ViewModel's TextToSearch once typing has paused for
    /// 600 ms, so the list is filtered once per pause rather than once per key.
    /// </summary>
    public partial class TextBoxLocalizarUserControl : UserControl
    {
        public ISearchable ViewModel { get; set; }

        private readonly DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(600) };

        public TextBoxLocalizarUserControl()
        {
            InitializeComponent();
            timer.Tick += timer_Tick;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            ViewModel.TextToSearch = tbLocalizar.Text;
        }

        private void tbLocalizar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            timer.Stop();
            timer.Start();
        }
    }
}
