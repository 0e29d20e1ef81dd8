/*
 * Code-behind for a credits screen. Releasing the left mouse button on the back element navigates
 * to the welcome screen. A link text turns blue while the pointer is over it and white again when
 * it leaves.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ShootNumbers
{
    public partial class Credits : UserControl
    {
        public Credits()
        {
            InitializeComponent();
        }

        private void CMDbACK_KeyUp(object sender, KeyEventArgs e)
        {
            
        }

        private void CMDbACK_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            App.Navigate(new Welcomescreen());
        }

        private void bbe_link_MouseEnter(object sender, MouseEventArgs e)
        {
            // This sets opaque blue, and MouseLeave restores opaque white, so the two handlers
            // together define the hover look.
            bbe_link.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 4, 255));
        }

        private void bbe_link_MouseLeave(object sender, MouseEventArgs e)
        {
            bbe_link.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
        }
    }
}
