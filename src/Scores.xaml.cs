/*
 * Fills a ten-level high-score table for both difficulties and returns to the welcome screen when
 * Back is released.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.Generic;

namespace ShootNumbers;

public partial class Scores : UserControl
{
    public Scores()
    {
        InitializeComponent();

        var data = new List<ScoreData>();
        for (int i = 1; i <= 10; i++)
        {
            data.Add(new ScoreData { Level = i, Easy = Globals.GetHighScore(i, "EASY"), Hard = Globals.GetHighScore(i, "HARD") });
        }
        // Index i matches data[i], so level i+1 fills txtEasy(i+1) and txtHard(i+1).
        var easy = new[] { txtEasy1, txtEasy2, txtEasy3, txtEasy4, txtEasy5, txtEasy6, txtEasy7, txtEasy8, txtEasy9, txtEasy10 };
        var hard = new[] { txtHard1, txtHard2, txtHard3, txtHard4, txtHard5, txtHard6, txtHard7, txtHard8, txtHard9, txtHard10 };
        for (int i = 0; i < 10; i++)
        {
            // A negative score from GetHighScore shows as a dash instead of the number.
            if (data[i].Easy < 0) easy[i].Text = "-"; else easy[i].Text = data[i].Easy.ToString();
            if (data[i].Hard < 0) hard[i].Text = "-"; else hard[i].Text = data[i].Hard.ToString();
        }

    }

    private void btnBack_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        App.Navigate(new Welcomescreen());
    }
}
