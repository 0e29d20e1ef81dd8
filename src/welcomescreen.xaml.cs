/*
 * Main menu: plays the loading animation, shows the sound icon that matches Globals.isSound, and
 * routes each menu click through the unload animation. Each button handler stores a destination in
 * state and starts gameunload. Its Completed handler, attached once in the constructor, then opens
 * scores, level select, credits or help. The sound icons flip Globals.isSound and start or stop
 * the looping background music through App.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.IO.IsolatedStorage;

namespace ShootNumbers;

public partial class Welcomescreen : UserControl
{
    /// <summary>
    /// Empty until a button is pressed; any value the switch does not list leaves the completion
    /// handler doing nothing.
    /// </summary>
    String state = "";
    public Welcomescreen()
    {
        InitializeComponent();
        gameload.Begin();
        gameunload.Completed += new EventHandler(gameunload_Completed);
        if (Globals.isSound)
        {
            imgSoundOff.Visibility = Visibility.Collapsed;
            imgSound.Visibility = Visibility.Visible;
        }
        else
        {
            imgSound.Visibility = Visibility.Collapsed;
            imgSoundOff.Visibility = Visibility.Visible;
        }
    }

    private void btnPlay_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        state = "play";
        gameunload.Begin();
    }
    void gameunload_Completed(object sender, EventArgs e)
    {
        switch (state)
        {
            case "score":
                App.Navigate(new Scores());
                break;
            case "play":
                App.Navigate(new selectlevel());
                break;
            case "credits":
                App.Navigate(new Credits());
                break;
            case "help":
                App.Navigate(new help());
                break;
        }
    }

    private void btnScores_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        state = "score";
        gameunload.Begin();
    }

    private void btnHelp_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        state = "help";
        gameunload.Begin();
    }

    private void imgSoundOff_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        Globals.isSound = true;
        imgSound.Visibility = Visibility.Visible;
        imgSoundOff.Visibility = Visibility.Collapsed;
        // PlayBackground checks isSound, so the flag must be set first or the music will not
        // start.
        App.PlayBackground();
    }

    private void imgSound_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        Globals.isSound = false;
        imgSound.Visibility = Visibility.Collapsed;
        imgSoundOff.Visibility = Visibility.Visible;
        // StopBackground ignores isSound, so the music stops whatever the flag says.
        App.StopBackground();
    }

    private void btnCredits_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        state = "credits";
        gameunload.Begin();
    }
}
