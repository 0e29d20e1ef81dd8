// Stands in for Silverlight's brushes, transforms, storyboards, input, dispatcher and browser
// bridge. Storyboards animate nothing: each completes on the next frame.
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;
        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };
        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }

    public abstract class Brush : DependencyObject { }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class GradientStop : DependencyObject
    {
        public Color Color { get; set; }
        public double Offset { get; set; }
    }

    public class LinearGradientBrush : Brush
    {
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public List<GradientStop> GradientStops { get; } = new();
    }

    public abstract class ImageSource : DependencyObject { }

    public abstract class Transform : DependencyObject { }

    public class TranslateTransform : Transform
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard : DependencyObject
    {
        public event EventHandler Completed;
        public void Begin() => Deployment.Current.Dispatcher.BeginInvoke(() => Completed?.Invoke(this, EventArgs.Empty));
    }
}

namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
        private readonly Point _position;
        internal MouseEventArgs(Point position) { _position = position; }
        /// <summary>
        /// relativeTo is ignored: the point comes back as the host's move command gave it, where
        /// Silverlight measures it from the given element, or from the plug-in when that is null.
        /// </summary>
        public Point GetPosition(UIElement relativeTo) => _position;
    }
    public class MouseButtonEventArgs : MouseEventArgs
    {
        /// <summary>
        /// Button events always report (0, 0) here; Silverlight gives the real pointer position.
        /// </summary>
        internal MouseButtonEventArgs() : base(new Point()) { }
    }
    public class KeyEventArgs : RoutedEventArgs { }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
    public delegate void KeyEventHandler(object sender, KeyEventArgs e);
}

namespace System.Windows.Threading
{
    /// <summary>Each frame runs what BeginInvoke queued before it, then ticks each started
    /// timer whose interval has passed.</summary>
    public class Dispatcher
    {
        private readonly List<Action> _queue = new();
        internal readonly List<DispatcherTimer> Timers = new();

        public void BeginInvoke(Action a) => _queue.Add(a);

        internal void Frame()
        {
            Action[] queued = _queue.ToArray();
            _queue.Clear();
            foreach (Action a in queued)
                Application.Run(a);
            foreach (DispatcherTimer timer in Timers.ToArray())
                if (Timers.Contains(timer) && DateTime.Now >= timer.Due)
                    Application.Run(timer.Fire);
        }
    }

    public class DispatcherTimer
    {
        private readonly Dispatcher _dispatcher = Deployment.Current.Dispatcher;
        internal DateTime Due;
        public TimeSpan Interval { get; set; }
        public event EventHandler Tick;

        public void Start()
        {
            Due = DateTime.Now + Interval;
            if (!_dispatcher.Timers.Contains(this))
                _dispatcher.Timers.Add(this);
        }
        public void Stop() => _dispatcher.Timers.Remove(this);

        internal void Fire()
        {
            Due = DateTime.Now + Interval;
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    /// <summary>The page's console: a script given to Eval is written to standard error.</summary>
    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            // Always null here, where the browser returns the script's result.
            return null;
        }
    }
}

// Imported by the game's files, but nothing in them is used.
namespace System.Windows.Ink { public class Stroke { } }
namespace System.Windows.Documents { public class Inline { } }
namespace System.Windows.Media.Effects { public class Effect { } }
