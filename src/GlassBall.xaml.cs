/*
 * Round button control that shows a number, keeps an integer Result beside it, and paints its
 * ellipse with a two-stop diagonal gradient chosen from the project's Colors enum. Hover
 * animations run only while Pressable is true, so callers can make a ball inert without detaching
 * handlers. BallUnVisible starts the close animation and collapses the control in the same call.
 */
using System.Windows;
using System.Windows.Controls;

namespace ShootNumbers
{
    public partial class GlassBall : UserControl
    {
        /// <summary>
        /// Keeps the requested value even when the setter falls back to the red gradient.
        /// </summary>
        private Colors _ballcolor;
        public int Result;
        public bool Pressable = true;
        
        public GlassBall()
        {
            // Required to initialize variables
            InitializeComponent();
            // Going through the BallColor setter gives the ellipse a fill from the start.
            BallColor = Colors.Red;
        }
        public string Text 
        {
            get { return txtNumber.Text; }
            set { txtNumber.Text = value; }
        } 
        public Colors BallColor 
        { 
            get
            {
                return _ballcolor;
            }
            set
            {
                // A new brush is built on every set; gs2 (offset 0.0) sits at the bottom-right
                // start point and gs1 (offset 1.0) at the top-left end point.
                System.Windows.Media.LinearGradientBrush gb = new System.Windows.Media.LinearGradientBrush();
                gb.StartPoint = new System.Windows.Point(0.852, 0.825);
                gb.EndPoint = new System.Windows.Point(0.148, 0.175);
                System.Windows.Media.GradientStop gs1 = new System.Windows.Media.GradientStop(); gs1.Offset = 1.0;
                System.Windows.Media.GradientStop gs2 = new System.Windows.Media.GradientStop(); gs2.Offset = 0.0;
                _ballcolor = value;
                switch (value)
                {
                    case Colors.Red:
                        gs1.Color = System.Windows.Media.Color.FromArgb(255, 233, 57, 17);
                        gs2.Color = System.Windows.Media.Color.FromArgb(255, 239, 74, 74); break;
                    case Colors.Green:
                        gs1.Color = System.Windows.Media.Color.FromArgb(255, 73, 233, 17);
                        gs2.Color = System.Windows.Media.Color.FromArgb(255, 79, 239, 17); break;
                    case Colors.Yellow:
                        gs1.Color = System.Windows.Media.Color.FromArgb(255, 233, 165, 17);
                        gs2.Color = System.Windows.Media.Color.FromArgb(255, 238, 239, 74); break;
                    case Colors.Blue:
                        gs1.Color = System.Windows.Media.Color.FromArgb(255, 17, 139, 233);
                        gs2.Color = System.Windows.Media.Color.FromArgb(255, 74, 145, 239); break;
                    case Colors.Magenta:
                        gs1.Color = System.Windows.Media.Color.FromArgb(255, 152, 17, 233);
                        gs2.Color = System.Windows.Media.Color.FromArgb(255, 177, 74, 239); break;
                    // Any enum value without its own case, such as a cast integer, gets the red
                    // stops while BallColor still returns the value passed in.
                    default: goto case Colors.Red;
                }
                gb.GradientStops.Add(gs1);
                gb.GradientStops.Add(gs2);
                ellipse1.Fill = gb;
            }
        }
        /// <summary>
        /// While Pressable is false, the pointer starts no animation.
        /// </summary>
        private void rctMouseOver_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (Pressable)
            {
                animMouseEnter.Begin();
            }
        }
        private void rctMouseOver_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (Pressable)
            {
                animMouseLeave.Begin();
            }
        }

        public void BallUnVisible()
        {
            animClose.Begin();
            // Collapsed takes the ball out of layout and hit testing, so it no longer receives
            // mouse events.
            Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
