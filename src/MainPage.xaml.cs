/*
 * The root visual; App.Navigate swaps screens into its rootgrid and App plays its media elements.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
namespace ShootNumbers;

public partial class MainPage : UserControl
{
    public MainPage()
    {
        InitializeComponent();
    }
}
