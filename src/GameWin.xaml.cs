/*
 * Win screen that plays the win sound and compares the time just played with the stored best for
 * the current level and difficulty. It saves the time when it beats that best or no best exists,
 * shows both times, and loops the win animation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.IO.IsolatedStorage;

namespace ShootNumbers
{

    public partial class GameWin : UserControl
    {
        public GameWin()
        {
            InitializeComponent();
            App.PlayGameWin();



            string cDifficalty;
            if (Globals.difficalty == Globals.Difficalties.easy)
            { cDifficalty = "EASY"; }
            else
            { cDifficalty = "HARD"; }

            // -1 means no record is stored for this level and label; the label must be the
            // upper-case text chosen above.
            int nBestResult = Globals.GetHighScore(Globals.gamelevel, cDifficalty);

            // A lower time is better: with a best of 40 and a gametime of 35, the record becomes
            // 35; with a gametime of 40, nothing is saved.
            if (nBestResult > Globals.gametime || nBestResult == -1)
            {
                txtYourResult.Text = string.Format("Your time is {0} sec. THE BEST!!!", Globals.gametime);
                Globals.WritePotentialHighScore(Globals.gamelevel, cDifficalty, Globals.gametime);
            }
            else
            {
                txtYourResult.Text = string.Format("Your time is {0} sec.", Globals.gametime);
            }
            // The best shown is the value read before any write, so a new record still displays
            // the previous best; -1 or 0 leaves the line empty.
            if (nBestResult > 0)
            {
                txtBestResult.Text = string.Format("Best time is {0} sec.", nBestResult);
            }
            else
            {
                txtBestResult.Text = "";
            }
            
            animWin.Completed += new EventHandler(animWin_Completed);
            animWin.Begin();

        }
        /// <summary>
        /// Restarting on every completion makes the animation repeat while this screen exists.
        /// </summary>
        void animWin_Completed(object sender, EventArgs e)
        {
            animWin.Begin();
        }

        private void btnCancel_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            App.Navigate(new Welcomescreen());
        }

        private void btnNext_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            App.Navigate(new selectlevel());
        }
    }
}
