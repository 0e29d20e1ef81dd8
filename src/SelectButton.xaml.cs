/*
 * Image-and-caption button control. Text and Picture pass straight through to its text block and
 * image. Hovering plays enter and leave animations, and a left-button release on the overlay
 * rectangle raises the parameterless Click event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ShootNumbers
{
    public partial class SelectButton : UserControl
    {
        public delegate void ClickEventDelegate();
        public event ClickEventDelegate Click;

        public string Text 
        { 
            get { return txtContent.Text; } 
            set { txtContent.Text = value; } 
        }
        public ImageSource Picture
        {
            get { return imgPicture.Source; }
            set { imgPicture.Source = value; }
        }

        public SelectButton()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        private void rectMouseOver_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // With no subscribers, Click is null, so the release is ignored rather than throwing.
            if (Click != null) Click();
        }
        private void rectMouseOver_MouseEnter(object sender, MouseEventArgs e)
        {
            animOnEnter.Begin();
        }
        private void rectMouseOver_MouseLeave(object sender, MouseEventArgs e)
        {
            animOnLeave.Begin();
        }
    }
}
