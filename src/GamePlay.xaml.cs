/*
 * Runs one round of the number-shooting game. The intro animation calls start, which builds ten
 * balls, their numbers and an ordered list of targets, then starts a timer. Each tick moves the
 * balls, resolves collisions and ends the round after 60 seconds. Clicking the ball that matches
 * the current target moves to the next target; after the tenth hit the round is won, and a wrong
 * ball loses it. Pausing stops the timer and shows GamePause, which calls ResumeGame.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ShootNumbers
{
    public enum Colors
    {
        Red,
        Yellow,
        Blue,
        Green,
        Magenta
    }


    public partial class GamePlay : UserControl
    {

        /// <summary>
        /// Number of balls and targets; the win check in bc_MouseLeftButtonUp treats index 9 as the
        /// last target, which matches this value of 10.
        /// </summary>
        private int _N = 10;

        /// <summary>
        /// Start of the interval that the next tick adds to GameTime, so it is reset on each tick
        /// and on resume.
        /// </summary>
        private DateTime StartTime = DateTime.Now;

        private SilverlightBall[] _balls;

        /// <summary>
        /// Gates clicks, cursor display and restarting the timer; it is true only between start or
        /// resume and a pause, win, loss or timeout.
        /// </summary>
        private bool _is_running = false;
        private System.Windows.Threading.DispatcherTimer timer;

        private TimeSpan GameTime = new TimeSpan();
        /// <summary>
        /// Index into numbers of the target the player must hit next.
        /// </summary>
        int CurrentNumber = 0;

        List<GameNumbers> numbers;


        public GamePlay()
        {
            InitializeComponent();
            txtLevel.Text = "LEVEL: " + Globals.gamelevel.ToString();
            // The round begins only when the intro animation finishes, because the handler calls
            // start.
            animStart.Completed += new EventHandler(animStart_Completed);
            animStart.Begin();
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_is_running)
            {
                timer.Stop();
                _is_running = false;
                sightcursor.Visibility = Visibility.Collapsed;
                gridMenu.Children.Clear();
                // The pause menu receives this page so its Continue button can call ResumeGame.
                gridMenu.Children.Add(new GamePause(this));
            }
        }

        public void start()
        {
            List<GameNumbers> gamenumbers = new List<GameNumbers>();

            //创建所有可能的乘法结果 values list
            if (Globals.gamelevel == 10)
            {
                // Level 10 builds every product 2*1 through 9*10, 80 entries, which are ordered by
                // GameNumbers' own comparison; only the first _N of them become balls.
                for (int i = 2; i <= 9; i++)
                {
                    for (int j = 1; j <= 10; j++)
                    {
                        gamenumbers.Add(new GameNumbers(string.Format("{0}*{1}", i, j), i * j));
                    }
                }

                gamenumbers.Sort();
            }

            gamenumbertab.Visibility = Visibility.Visible;
            numbers = new List<GameNumbers>();
            gridMenu.Children.Clear();
            _balls = new SilverlightBall[_N];

            for (int i = 0; i < _N; i++)
            {
                GlassBall bc = new GlassBall();
                bc.Name = "ball" + i.ToString();
                bc.BallColor = Globals.gamecolor;
                bc.RenderTransform = new TranslateTransform() { X = 0.0, Y = 0.0 };
                bc.MouseLeftButtonUp += bc_MouseLeftButtonUp;
                bc.Pressable = false;

                //初始化当前游戏显示球的数字
                if (Globals.gamelevel < 10)
                {
                    if (Globals.difficalty == Globals.Difficalties.easy)
                    {
                        // Easy mode shows the product on the ball and the expression as the
                        // target. For example, at level 3 with i=0 the ball reads "3" and the
                        // target text is "3*1".
                        bc.Text = string.Format("{0}", (i + 1) * Globals.gamelevel);
                        numbers.Add(new GameNumbers(string.Format("{0}*{1}", Globals.gamelevel, i + 1), (i + 1) * Globals.gamelevel));
                    }
                    else
                    {
                        // Harder mode swaps them: the ball shows the expression and the target
                        // shows the product.
                        bc.Text = string.Format("{0}*{1}", Globals.gamelevel, i + 1);
                        numbers.Add(new GameNumbers((i + 1) * Globals.gamelevel));
                    }

                    // Result is the value compared with the target when the ball is clicked,
                    // whatever text the ball displays.
                    bc.Result = (i + 1) * Globals.gamelevel;
                }
                else
                {

                    if (Globals.difficalty == Globals.Difficalties.easy)
                    {
                        bc.Text = gamenumbers[i].nNumber.ToString();
                        bc.Result = gamenumbers[i].nNumber;

                    }
                    else
                    {
                        bc.Text = gamenumbers[i].cNumber;
                        bc.Result = gamenumbers[i].nNumber;
                    }

                    numbers.Add(gamenumbers[i]);

                }

                parentCanvas.Children.Add(bc);
                _balls[i] = new SilverlightBall(bc);
            }

            // Targets are ordered by GameNumbers' comparison, so the required shooting order does
            // not follow ball creation order.
            numbers.Sort();
            if (Globals.difficalty == Globals.Difficalties.easy)
                gamenumbertab.Text = numbers[CurrentNumber].cNumber;
            else
                gamenumbertab.Text = numbers[CurrentNumber].nNumber.ToString();

            this.MouseMove += new MouseEventHandler(GamePlay_MouseMove);

            StartTime = DateTime.Now;
            GameTime = new TimeSpan();
            Globals.gametime = 0;
            _is_running = true;
            timer = new System.Windows.Threading.DispatcherTimer();
            // A 10 ms tick drives both the ball movement and the clock.
            timer.Interval = new TimeSpan(0, 0, 0, 0, 10);
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        void GamePlay_MouseMove(object sender, MouseEventArgs e)
        {
            if (_is_running)
            {
                sightcursor.Visibility = Visibility.Visible;
                Point p = e.GetPosition(null);
                sightcursor.MoveTo(p);
            }
            else
            {
                sightcursor.Visibility = Visibility.Collapsed;

            }
        }


        /// <summary>
        /// Compares the clicked ball's Result with the current target. A match hides the ball and
        /// advances the target, or wins once the target at index 9 is hit. Any mismatch ends the
        /// round with GameOver.
        /// </summary>
        void bc_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!_is_running)
                return;
            GlassBall b = (GlassBall)sender;
            if (numbers[CurrentNumber].nNumber == b.Result)
            {
                if (CurrentNumber < 9)
                {


                    CurrentNumber++;
                    txtScore.Text = string.Format("{0}/10", CurrentNumber + 1);
                    if (Globals.difficalty == Globals.Difficalties.easy)
                        gamenumbertab.Text = numbers[CurrentNumber].cNumber;
                    else
                        gamenumbertab.Text = numbers[CurrentNumber].nNumber.ToString();

                    App.PlayPop();
                    b.BallUnVisible();
                }
                else
                {
                    // The elapsed whole seconds are stored in Globals before navigating, so the
                    // win screen can read them.
                    Globals.gametime = (int)GameTime.TotalSeconds;

                    if (_is_running)
                    {
                        timer.Stop();
                        _is_running = false;
                    }

                    App.PlayPop();
                    App.Navigate(new GameWin());
                }
            }
            else
            {
                if (_is_running)
                {
                    timer.Stop();
                    _is_running = false;
                }
                App.Navigate(new GameOver());

            }


        }

        private void btnPlay_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            btnPlay.Visibility = Visibility.Collapsed;
            gamenumbertab.Visibility = Visibility.Visible;
            start();
        }

        /// <summary>
        /// Resetting StartTime keeps the paused period out of GameTime; clearing gridMenu removes
        /// the pause menu.
        /// </summary>
        public void ResumeGame()
        {
            this._is_running = true;
            StartTime = DateTime.Now;
            gridMenu.Children.Clear();
            timer.Start();
        }


        void timer_Tick(object sender, EventArgs e)
        {
            // Adds only the wall time since the last tick or resume. For example, 10 ms ticks for
            // 3 s add up to 3 s, and a pause adds nothing.
            GameTime = (DateTime.Now - StartTime) + GameTime;
            txtTime.Text = string.Format("TIME: {0:D2}", GameTime.Seconds);

            StartTime = DateTime.Now;

            foreach (var i in _balls) i.move();

            // For the first two seconds balls move but do not collide.
            if (GameTime.TotalSeconds < 2)
                return;

            // The round is lost once total play time passes 60 seconds.
            if (GameTime.TotalSeconds > 60)
            {
                if (_is_running)
                {
                    timer.Stop();
                    _is_running = false;
                    gridMenu.Children.Clear();
                }

                App.Navigate(new GameOver());
            }

            // Each visible pair is checked once (i<j), which is 45 pairs when all ten balls are
            // shown.
            for (int i = 0; i < _N; i++)
            {
                if (_balls[i].BallVisible)
                {
                    for (int j = i + 1; j < _N; j++)
                    {
                        if (_balls[j].BallVisible)
                        {
                            _balls[i].doCollide(_balls[j]);
                        }
                    }
                }
            }

            // The timer is restarted only while the round is still running, so a timeout leaves it
            // stopped.
            if (_is_running)
                timer.Start();
        }


        //动画效果
        private void animStart_Completed(object sender, EventArgs e)
        {
            start();
        }

        /// <summary>
        /// The aiming cursor is hidden while the pointer is over this image, and shown again when
        /// it leaves.
        /// </summary>
        private void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            sightcursor.Visibility = Visibility.Collapsed;
        }

        private void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            sightcursor.Visibility = Visibility.Visible;
        }




    }
}
