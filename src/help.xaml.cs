/*
 * Help page whose only action returns to the welcome screen when the back control is released.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace ShootNumbers
{
    public partial class help : UserControl
    {
        public help()
        {
            InitializeComponent();
        }

        private void CMDbACK_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            App.Navigate(new Welcomescreen());
        }


    }
}
