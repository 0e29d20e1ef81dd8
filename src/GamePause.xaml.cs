/*
 * Pause menu placed over a running game: it keeps the game that created it so Continue can resume
 * that same game, while Restart and Cancel replace the whole page.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace ShootNumbers
{
    public partial class GamePause : UserControl
    {

        GamePlay playpage;
        /// <summary>
        /// The sender must be a GamePlay, because it is cast directly and later used to resume.
        /// </summary>
        public GamePause(object sender)
        {
            InitializeComponent();
            playpage = (GamePlay)sender;
        }

        private void btnContinue_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            playpage.ResumeGame();
        }

        private void btnRestart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            // A new GamePlay starts with fresh state and replays its intro animation.
            App.Navigate(new GamePlay());

        }

        private void btnCancel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            App.Navigate(new Welcomescreen());
        }

    }
}
