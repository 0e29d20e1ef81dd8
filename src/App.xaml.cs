using System;
using System.Windows;
using System.Windows.Controls;

namespace ShootNumbers;

public partial class App : Application
{
    public App()
    {
        this.Startup += this.Application_Startup;
        this.Exit += this.Application_Exit;
        this.UnhandledException += this.Application_UnhandledException;

        InitializeComponent();
    }

    private void Application_Startup(object sender, StartupEventArgs e)
    {
        // Sets the root visual of the application.
        this.RootVisual = new MainPage();

        // Blocks the UI thread for one second, with the empty MainPage as root, before the welcome
        // screen appears.
        System.Threading.Thread.Sleep(1000);
        Navigate(new Welcomescreen());
    }

    private void Application_Exit(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Replaces everything in rootgrid, so only one screen is shown at a time. RootVisual must be a
    /// MainPage.
    /// </summary>
    public static void Navigate(UserControl newPage)
    {
        MainPage page = (MainPage)Application.Current.RootVisual;

        page.rootgrid.Children.Clear();
        page.rootgrid.Children.Add(newPage);

    }

    public static void PlayPop()
    {
        MainPage page = (MainPage)Application.Current.RootVisual;
        if (Globals.isSound)
        {
            // Stopping first makes a pop that is still playing restart from the beginning.
            page.Balloon_Pop_mp3.Stop();
            page.Balloon_Pop_mp3.Play();
        }
    }
    public static void PlayBackground()
    {
        MainPage page = (MainPage)Application.Current.RootVisual;
        if (Globals.isSound)
        {
            page.bde_mp3.Play();
            // The MediaEnded handler restarts the track, which loops the background music. It is
            // removed first, so playing again does not attach it twice.
            page.bde_mp3.MediaEnded -= bde_mp3_MediaEnded;
            page.bde_mp3.MediaEnded += bde_mp3_MediaEnded;
        }
    }
    public static void PlayGameOver()
    {
        MainPage page = (MainPage)Application.Current.RootVisual;
        if (Globals.isSound)
        {
            page.Mirror_Breaking_SoundBible_com_mp3.Stop();
            page.Mirror_Breaking_SoundBible_com_mp3.Play();
        }
    }
    public static void PlayGameWin()
    {
        MainPage page = (MainPage)Application.Current.RootVisual;
        if (Globals.isSound)
        {
            page.Ta_Da_SoundBible_com_mp3.Stop();
            page.Ta_Da_SoundBible_com_mp3.Play();
        }
    }
    public static void StopBackground()
    {
        MainPage page = (MainPage)Application.Current.RootVisual;
        // Stops regardless of isSound, so switching sound off always silences the music.
        page.bde_mp3.Stop();
    }
    private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
    {
        // If the app is running outside of the debugger then report the exception using
        // the browser's exception mechanism. On IE this will display it a yellow alert 
        // icon in the status bar and Firefox will display a script error.
        if (!System.Diagnostics.Debugger.IsAttached)
        {

            // NOTE: This will allow the application to continue running after an exception has been thrown
            // but not handled. 
            e.Handled = true;
            // Marked handled so the app keeps running. The report to the page runs later through
            // the dispatcher.
            Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
        }
    }

    private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
    {
        // Any failure while reporting is swallowed, so the report cannot raise a second unhandled
        // error.
        try
        {
            string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
            // Double quotes and line breaks are replaced so the text fits inside the double-quoted
            // JavaScript string passed to Eval.
            errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");
            System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Rewinds and replays when the track ends.
    /// </summary>
    static void bde_mp3_MediaEnded(object sender, RoutedEventArgs e)
    {
        MediaElement me = (MediaElement)sender;
        me.Stop();
        me.Play();
    }


}
