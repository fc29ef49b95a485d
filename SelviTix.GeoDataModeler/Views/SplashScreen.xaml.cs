/*
 * Replaces the window's closing with a quarter-second fade to full transparency, then closes for
 * real.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace SelviTix.GeoDataModeler.Views
{
    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : Window
    {
        public SplashScreen()
        {
            InitializeComponent();
        }

        public void ShowScreen()
        {
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The handler removes itself and cancels this close, so the Close call after the fade
            // is not intercepted again.
            this.Closing -= new System.ComponentModel.CancelEventHandler(this.Window_Closing);
            e.Cancel = true;
            DoubleAnimation fadeAnim = new DoubleAnimation(0.0, TimeSpan.FromSeconds(0.25));

            fadeAnim.Completed += (s, _) => this.Close();

            this.BeginAnimation(OpacityProperty, fadeAnim);
        }
    }
}
