using System;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Silverlight;
using Xunit;

// Globals and Application.Current are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShootNumbers.Tests
{
    /// <summary>Each screen played as a player plays it: the App started, clicks by name, frames.</summary>
    public class PlayTests
    {
        private static MainPage Page => (MainPage)Application.Current.RootVisual;
        /// <summary>
        /// Single throws unless the grid holds exactly one child, so a test also fails while an old
        /// and a new screen sit in the grid together.
        /// </summary>
        private static UIElement Shown => Page.rootgrid.Children.Single();

        private static void Start()
        {
            // Globals are static and keep whatever an earlier test chose, such as hard or muted,
            // so each test starts from easy with sound on.
            Globals.difficalty = Globals.Difficalties.easy;
            Globals.isSound = true;
            Plugin.Start(new App());
        }

        /// <summary>A click, then one frame, as the host runs them.</summary>
        private static void Click(string name)
        {
            // Plugin.Click alone only runs the handlers; the frame then runs what they queued with
            // BeginInvoke, such as a storyboard's Completed, which is when most screen changes
            // show.
            Plugin.Click(name);
            Plugin.Frame();
        }

        private static string Text(string name) => ((TextBlock)Plugin.Find(name)).Text;

        internal static void DeleteScores()
        {
            // The scores file stays in the user's isolated store between runs; deleting it gives
            // an empty table, and a missing file is simply left alone.
            using var store = IsolatedStorageFile.GetUserStoreForApplication();
            if (store.FileExists("scores.xml"))
                store.DeleteFile("scores.xml");
        }

        /// <summary>From the welcome screen to a started round.</summary>
        private static GamePlay OpenRound(string level, bool hard = false)
        {
            Click("btnPlay");
            if (hard)
                Click("chkHard");
            Click(level);
            // The round only appears on the second frame after the level click (see
            // LevelSelect_KeepsOneDifficultyAndOpensTheRound), so one frame follows the one Click
            // already ran.
            Plugin.Frame();
            return (GamePlay)Shown;
        }

        /// <summary>
        /// A taken ball is no longer visible, so Find gives null for it and OfType drops it; the
        /// array shrinks as balls are taken.
        /// </summary>
        private static GlassBall[] Balls =>
            Enumerable.Range(0, 10).Select(i => Plugin.Find("ball" + i)).OfType<GlassBall>().ToArray();

        /// <summary>The name of a visible ball that matches the tab, or of one that doesn't.</summary>
        private static string BallName(bool right)
        {
            // The tab's numbers are multiplied out, starting from 1: "3*7" gives 1*3*7 = 21, and a
            // tab without a star gives its own number.
            int target = ((GamePlay)Shown).gamenumbertab.Text.Split('*').Aggregate(1, (p, s) => p * int.Parse(s));
            // First throws when no visible ball falls on the wanted side, which fails the test.
            return Balls.First(b => (b.Result == target) == right).Name;
        }

        private static void Win()
        {
            // Ten right balls in a row; the round test shows the tenth one opens GameWin.
            for (int i = 0; i < 10; i++)
                Click(BallName(true));
        }

        [Fact]
        public void Start_ShowsWelcomeScreenAfterOneSecond()
        {
            var watch = Stopwatch.StartNew();
            Start();
            // No frame runs in between, so the second must pass inside Plugin.Start itself, while
            // the startup handler runs.
            Assert.True(watch.ElapsedMilliseconds >= 1000);
            Assert.IsType<Welcomescreen>(Shown);
        }

        [Fact]
        public void WelcomeMenu_OpensEachScreenOnceUnloadCompletes()
        {
            Start();
            foreach (var (button, screen, back) in new[] { ("btnPlay", typeof(selectlevel), "btnBack"), ("btnScores", typeof(Scores), "btnBack"), ("btnHelp", typeof(help), "CMDbACK"), ("btnCredits", typeof(Credits), "CMDbACK") })
            {
                Plugin.Click(button);
                // Right after the click the old screen is still the only child; the new one comes
                // with the next frame, which runs what the click queued.
                Assert.IsType<Welcomescreen>(Shown);
                Plugin.Frame();
                Assert.IsType(screen, Shown);
                Click(back);
                Assert.IsType<Welcomescreen>(Shown);
            }
        }

        [Fact]
        public void SoundSwitch_SilencesEffectsAndLoopsMusic()
        {
            Start();
            Click("imgSound");
            Assert.Null(Plugin.Find("imgSound"));
            Assert.Equal(MediaElementState.Stopped, Page.bde_mp3.CurrentState);
            OpenRound("level2");
            Click(BallName(true));
            Assert.Equal(MediaElementState.Stopped, Page.Balloon_Pop_mp3.CurrentState);
            Click("imgPause");
            Click("btnCancel");

            Click("imgSoundOff");
            Assert.Null(Plugin.Find("imgSoundOff"));
            Assert.NotNull(Plugin.Find("imgSound"));
            // Each stub track ends after one second, so still Playing after 1.5 s means the
            // MediaEnded handler started the music again.
            Plugin.Wait(1500);
            Assert.Equal(MediaElementState.Playing, Page.bde_mp3.CurrentState);

            // Switched off and on again, the music still loops through one handler.
            Click("imgSound");
            Click("imgSoundOff");
            // Reads the delegate behind MediaEnded by reflection; one entry in its invocation list
            // shows that turning sound off and on again did not attach a second handler.
            var ended = (Delegate)typeof(MediaElement).GetField("MediaEnded", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Page.bde_mp3);
            Assert.Single(ended.GetInvocationList());
        }

        [Fact]
        public void LevelSelect_KeepsOneDifficultyAndOpensTheRound()
        {
            Start();
            Click("btnPlay");
            var select = (selectlevel)Shown;
            Assert.True(select.chkSoft.IsChecked);
            // Toggle flips IsChecked, so a second click would leave a plain toggle unchecked; the
            // assertions below expect the page to keep hard checked and soft unchecked.
            Click("chkHard");
            Click("chkHard");
            Assert.True(select.chkHard.IsChecked);
            Assert.False(select.chkSoft.IsChecked);

            Plugin.Click("level3");
            // As in OpenRound, the level screen stays shown after the click and the round comes
            // only after two frames.
            Assert.Same(select, Shown);
            Plugin.Frame();
            Plugin.Frame();
            Assert.Equal(Globals.Difficalties.hard, Globals.difficalty);
            Assert.All(Balls, b => Assert.Equal(Colors.Blue, b.BallColor));
            // Offsets read 1 then 0, so the ball's gradient runs from its end point back to its
            // start.
            Assert.Equal(new[] { 1.0, 0.0 }, ((LinearGradientBrush)Balls[0].ellipse1.Fill).GradientStops.Select(s => s.Offset));

            Click("imgPause");
            Click("btnCancel");
            Click("btnPlay");
            Click("btnBack");
            Assert.IsType<Welcomescreen>(Shown);
        }

        [Fact]
        public void Round_MovesBallsCountsTimeAndTakesRightBalls()
        {
            Start();
            OpenRound("level3");
            Assert.Equal("LEVEL: 3", Text("txtLevel"));
            Assert.Equal(Enumerable.Range(1, 10).Select(i => (3 * i).ToString()), Balls.Select(b => b.Text));
            Assert.Matches(@"^3\*\d+$", ((GamePlay)Shown).gamenumbertab.Text);

            var before = Balls.Select(b => ((TranslateTransform)b.RenderTransform).X).ToArray();
            // Wait runs frames in real time, so 1.1 s lets the one-second clock tick once and the
            // balls move.
            Plugin.Wait(1100);
            Assert.NotEqual(before, Balls.Select(b => ((TranslateTransform)b.RenderTransform).X));
            Assert.All(Balls, b =>
            {
                var at = (TranslateTransform)b.RenderTransform;
                // The ranges allow a ball to sit up to 80 units beyond the left and top of a 640
                // by 480 field.
                Assert.InRange(at.X, -80, 640);
                Assert.InRange(at.Y, -80, 480);
            });
            Assert.Equal("TIME: 01", Text("txtTime"));

            Plugin.Move("parentCanvas", 200, 150);
            // The stub returns the moved point unchanged, so the sight is placed 10 left of and 58
            // above it: 200 - 10 = 190 and 150 - 58 = 92.
            Assert.Equal(190.0, Plugin.Find("sightpic").GetValue(Canvas.LeftProperty));
            Assert.Equal(92.0, Plugin.Find("sightpic").GetValue(Canvas.TopProperty));
            Plugin.Enter("imgPause");
            // Enter raises MouseEnter on imgPause alone and runs no frame, so the cursor is hidden
            // by that handler directly.
            Assert.Null(Plugin.Find("sightcursor"));

            string tab = ((GamePlay)Shown).gamenumbertab.Text, right = BallName(true);
            Click(right);
            Assert.Null(Plugin.Find(right));
            Assert.Equal(MediaElementState.Playing, Page.Balloon_Pop_mp3.CurrentState);
            // The score counts the current question from 1/10 (see the restart in the pause test),
            // so one right ball gives 2/10.
            Assert.Equal("2/10", Text("txtScore"));
            Assert.NotEqual(tab, ((GamePlay)Shown).gamenumbertab.Text);
            for (int i = 1; i < 10; i++)
                Click(BallName(true));
            Assert.IsType<GameWin>(Shown);
        }

        [Fact]
        public void Pause_StopsTheClockUntilContinue()
        {
            Start();
            OpenRound("level1");
            Click(BallName(true));
            Click("imgPause");
            Assert.NotNull(Plugin.Find("btnRestart"));
            Plugin.Wait(1500);
            // Plugin.Wait runs frames for 1.5 s, yet the clock must stay at 00 while the pause
            // menu is open.
            Assert.Equal("TIME: 00", Text("txtTime"));
            Click("btnContinue");
            Assert.Null(Plugin.Find("btnContinue"));
            Plugin.Wait(1100);
            Assert.Equal("TIME: 01", Text("txtTime"));

            Click("imgPause");
            Click("btnRestart");
            // Restart, like a level click, needs a second frame before the new round is shown.
            Plugin.Frame();
            Assert.Equal("1/10", Text("txtScore"));
            Assert.Equal(10, Balls.Length);
            Click("imgPause");
            Click("btnCancel");
            Assert.IsType<Welcomescreen>(Shown);
        }

        [Fact]
        public void GameOver_OnWrongBallOrAfterSixtySeconds()
        {
            Start();
            OpenRound("level10", hard: true);
            Assert.All(Balls, b =>
            {
                // On hard, each ball's text is a product such as "4*7", checked against its Result
                // of 28.
                int[] factors = b.Text.Split('*').Select(int.Parse).ToArray();
                Assert.InRange(factors[0], 2, 9);
                Assert.InRange(factors[1], 1, 10);
                Assert.Equal(factors[0] * factors[1], b.Result);
            });
            Click(BallName(false));
            Assert.IsType<GameOver>(Shown);
            Assert.Equal(MediaElementState.Playing, Page.Mirror_Breaking_SoundBible_com_mp3.CurrentState);

            Click("btnRestart");
            Plugin.Frame();
            Assert.Equal("LEVEL: 10", Text("txtLevel"));
            Assert.Contains("*", Balls[0].Text);
            // Setting the private GameTime past sixty seconds stands for a minute of play; a few
            // frames within 50 ms are then expected to end the round.
            typeof(GamePlay).GetField("GameTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Shown, TimeSpan.FromSeconds(61));
            Plugin.Wait(50);
            Assert.IsType<GameOver>(Shown);
            Click("btnCancel");
            Assert.IsType<Welcomescreen>(Shown);
        }

        [Fact]
        public void Win_ShowsAndKeepsTheBestTime()
        {
            DeleteScores();
            Start();
            OpenRound("level3");
            Plugin.Wait(1100);
            Win();
            Assert.Equal(MediaElementState.Playing, Page.Ta_Da_SoundBible_com_mp3.CurrentState);
            // After 1.1 s of play the time reads 1 sec, and with no stored score it is marked the
            // best.
            Assert.Equal("Your time is 1 sec. THE BEST!!!", Text("txtYourResult"));

            Click("btnNext");
            Click("level3");
            Plugin.Frame();
            Plugin.Wait(2100);
            Win();
            // Waiting 2.1 s makes this round slower, so the stored best of 1 sec stays.
            Assert.Equal("Your time is 2 sec.", Text("txtYourResult"));
            Assert.Equal("Best time is 1 sec.", Text("txtBestResult"));
            Assert.Equal(1, Globals.GetHighScore(3, "EASY"));

            Click("btnNext");
            Click("level3");
            Plugin.Frame();
            Win();
            Assert.Equal("Your time is 0 sec. THE BEST!!!", Text("txtYourResult"));
            Assert.Equal(0, Globals.GetHighScore(3, "EASY"));
            // -1 is what GetHighScore gives for a level and difficulty with no stored time.
            Assert.Equal(-1, Globals.GetHighScore(3, "HARD"));
            Click("btnCancel");
            Assert.IsType<Welcomescreen>(Shown);
        }

        [Fact]
        public void Scores_ShowStoredTimesAndDashes()
        {
            DeleteScores();
            Start();
            Click("btnScores");
            // Twenty names, easy and hard for each of the ten levels.
            var names = Enumerable.Range(1, 10).SelectMany(i => new[] { "txtEasy" + i, "txtHard" + i }).ToArray();
            Assert.All(names, n => Assert.Equal("-", Text(n)));
            Click("btnBack");
            OpenRound("level2");
            Win();
            Click("btnCancel");
            Click("btnScores");
            // The level 2 round was won with no waiting, so its stored time is 0 seconds.
            Assert.Equal("0", Text("txtEasy2"));
            Assert.All(names.Where(n => n != "txtEasy2"), n => Assert.Equal("-", Text(n)));
        }

        [Fact]
        public void Help_BackReturns()
        {
            Start();
            Click("btnHelp");
            Click("CMDbACK");
            Assert.IsType<Welcomescreen>(Shown);
        }

        [Fact]
        public void Credits_LinkTurnsBlueUnderTheMouse()
        {
            Start();
            Click("btnCredits");
            Plugin.Enter("bbe_link");
            // Screen prints a named text block as name, type, quoted text and colour, so the line
            // shows the link's foreground as ARGB hex.
            Assert.Contains("bbe_link TextBlock \"LINK\" #FF0004FF", Plugin.Screen());
            Plugin.Leave("bbe_link");
            Assert.Contains("bbe_link TextBlock \"LINK\" #FFFFFFFF", Plugin.Screen());
            Click("CMDbACK");
            Assert.IsType<Welcomescreen>(Shown);
        }

        [Fact]
        public void ErrorReport_GoesToThePageAndTheGameGoesOn()
        {
            Start();
            // This handler is added after the page loaded its own, so the game's handler runs
            // first and the help screen still opens.
            Plugin.Find("btnHelp").MouseLeftButtonUp += (s, e) => throw new InvalidOperationException("boom");
            var console = new StringWriter();
            TextWriter error = Console.Error;
            Console.SetError(console);
            try
            {
                Plugin.Click("btnHelp");
                // Nothing reaches the page during the click; the report is only expected after the
                // next frame, so it must be queued.
                Assert.Equal("", console.ToString());
                Plugin.Frame();
            }
            finally
            {
                // Standard error is put back even when an assertion fails, so later tests write to
                // the real console.
                Console.SetError(error);
            }
            // The report arrives as a script passed to HtmlWindow.Eval, which the stub writes to
            // standard error.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application boom", console.ToString());
            Assert.IsType<help>(Shown);
            Click("CMDbACK");
            Assert.IsType<Welcomescreen>(Shown);
        }
    }
}
