/*
 * A user control showing one number; Text reads and writes the inner text block directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ShootNumbers;

public partial class GameNumberTab : UserControl
{
    public GameNumberTab()
    {
        InitializeComponent();
    }
    public string Text
    {
        get { return txtNumber.Text; }
        set { txtNumber.Text = value; }
    }

}
