/*
 * A crosshair control that MoveTo positions on its canvas around a given point.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;

namespace ShootNumbers;

public partial class Sight : UserControl
{
    public Sight()
    {
        InitializeComponent();
    }
    public void MoveTo(Point pt)
    {
        // The picture sits 10 left of and 58 above the point, so (100,100) gives left 90, top 42.
        sightpic.SetValue(Canvas.LeftProperty, pt.X - 10);
        sightpic.SetValue(Canvas.TopProperty, pt.Y - 58);
    }

}
