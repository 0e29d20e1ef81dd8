/*
 * Level and difficulty picker: it plays an opening animation, shows the stored difficulty in two
 * check boxes, and plays the closing animation before any exit. Each click handler sets state
 * first, and the completion handler uses it either to go back to the welcome screen or to save the
 * difficulty and start GamePlay with the chosen level and colour.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;

namespace ShootNumbers;

public partial class selectlevel : UserControl
{
    public selectlevel()
    {
        InitializeComponent();
        animOpen.Begin();
        if(Globals.difficalty == Globals.Difficalties.easy)
        {
            chkSoft.IsChecked = true;
            chkHard.IsChecked = false;
        }
        else
        {
            chkSoft.IsChecked = false;
            chkHard.IsChecked = true;
        }
        // The handler is attached once per instance, so each finished animClose leads to one
        // navigation chosen by state.
        animClose.Completed += new EventHandler(animClose_Completed);
    }
    String state = "back";
    private void SelectButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        state = "back";
        animClose.Begin();
    }

    private void chkSoft_Click(object sender, RoutedEventArgs e)
    {
        // The two boxes act as a pair: clicking either one checks it and clears the other.
        chkSoft.IsChecked = true;
        chkHard.IsChecked = !chkSoft.IsChecked;
    }
    private void chkHard_Click(object sender, RoutedEventArgs e)
    {
        chkHard.IsChecked = true;
        chkSoft.IsChecked = !chkHard.IsChecked;
    }
    void StartGame()
    {
        if (chkSoft.IsChecked == true) Globals.difficalty = Globals.Difficalties.easy; else Globals.difficalty = Globals.Difficalties.hard;
        App.Navigate(new GamePlay());
    }
    private void GlassBall_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        GlassBall ba = (GlassBall)sender;
        // The ball's label is taken as its level number; int.Parse throws if the text is not
        // numeric.
        Globals.gamelevel = int.Parse(ba.Text);
        Globals.gamecolor = ba.BallColor;
        state = "play";
        animClose.Begin();

    }
    void animClose_Completed(object sender, EventArgs e)
    {
        switch (state)
        {
            case "back":
                App.Navigate(new Welcomescreen());
                break;
            case "play":
                StartGame();
                break;
        }
    }
}
