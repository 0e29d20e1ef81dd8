/*
 * Game-over screen that plays the game-over sound when it is constructed. On mouse-up it navigates
 * either to a fresh GamePlay to restart or back to the welcome screen.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace ShootNumbers
{
    public partial class GameOver : UserControl
    {
        public GameOver()
        {
            InitializeComponent();
            App.PlayGameOver();
        }

        private void btnRestart_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            App.Navigate(new GamePlay());
        }

        private void btnCancel_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            App.Navigate(new Welcomescreen());
        }
    }

}
