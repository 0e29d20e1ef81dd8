// Stands in for the Silverlight plug-in: starts an application, runs its frames, delivers the
// player's mouse by element name, and prints the screen as text in place of the renderer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace Silverlight
{
    public static class Plugin
    {
        public static void Start(Application app)
        {
            Deployment.Current = new Deployment();
            app.RaiseStartup();
        }

        public static void Quit() => Application.Current.RaiseExit();

        public static void Frame() => Deployment.Current.Dispatcher.Frame();

        /// <summary>Runs frames for ms milliseconds of real time.</summary>
        public static void Wait(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Frame();
                Thread.Sleep(10);
            }
        }

        /// <summary>The first visible element of that name, in tree order, or null.</summary>
        public static FrameworkElement Find(string name) =>
            Visible(Application.Current.RootVisual, 0).Select(v => v.Element).OfType<FrameworkElement>().FirstOrDefault(e => e.Name == name);

        /// <summary>Presses and releases the left button over the element; a check box toggles.</summary>
        public static void Click(string name)
        {
            FrameworkElement target = Target(name);
            Bubble(target, "MouseLeftButtonDown", new MouseButtonEventArgs());
            Bubble(target, "MouseLeftButtonUp", new MouseButtonEventArgs());
            if (target is ToggleButton box)
                Application.Run(box.Toggle);
        }

        public static void Enter(string name) => Over(name, "MouseEnter");

        public static void Leave(string name) => Over(name, "MouseLeave");

        public static void Move(string name, double x, double y) => Bubble(Target(name), "MouseMove", new MouseEventArgs(new Point(x, y)));

        /// <summary>One line per visible element that has a name or a text, indented by depth.</summary>
        public static string Screen()
        {
            var screen = new StringBuilder();
            foreach (var (_, line, depth) in Visible(Application.Current.RootVisual, 0))
                if (line != null)
                    screen.Append(' ', 2 * depth).AppendLine(line);
            return screen.ToString();
        }

        /// <summary>Name, type, text, check, position, media state and text colour, or null for an
        /// element with neither a name nor a text.</summary>
        private static string Line(UIElement element)
        {
            string name = (element as FrameworkElement)?.Name;
            string text = element is TextBlock block ? block.Text : (element as ToggleButton)?.Content as string;
            if (name == null && text == null)
                return null;
            var line = new StringBuilder((name + " " + element.GetType().Name).TrimStart());
            if (text != null)
                line.Append(" \"" + text + "\"");
            if (element is ToggleButton toggle)
                line.Append(toggle.IsChecked == true ? " [x]" : " [ ]");
            if (element.GetValue(Canvas.LeftProperty) is double left)
                line.Append(Position(left, (double)element.GetValue(Canvas.TopProperty)));
            else if (element.RenderTransform is TranslateTransform move)
                line.Append(Position(move.X, move.Y));
            if (element is MediaElement media)
                line.Append(" " + media.CurrentState);
            if (element is TextBlock { Foreground: SolidColorBrush brush })
                line.Append(" " + brush.Color);
            return line.ToString();
        }

        private static string Position(double x, double y) => string.Format(CultureInfo.InvariantCulture, " at ({0:0.#}, {1:0.#})", x, y);

        /// <summary>The visible tree in order, each element with its screen line and the number of
        /// its ancestors that have one.</summary>
        private static IEnumerable<(UIElement Element, string Line, int Depth)> Visible(UIElement element, int depth)
        {
            if (element == null || element.Visibility != Visibility.Visible)
                yield break;
            string line = Line(element);
            yield return (element, line, depth);
            if (line != null)
                depth++;
            foreach (UIElement child in element.VisualChildren)
                foreach (var found in Visible(child, depth))
                    yield return found;
        }

        private static FrameworkElement Target(string name) => Find(name) ?? throw new ArgumentException("no visible element named " + name);

        /// <summary>Raises the event on that element alone.</summary>
        private static void Over(string name, string evt)
        {
            FrameworkElement target = Target(name);
            Application.Run(() => target.Raise(evt, new MouseEventArgs(new Point())));
        }

        /// <summary>Raises the event on the element, then on each of its parents.</summary>
        private static void Bubble(UIElement target, string name, MouseEventArgs e)
        {
            for (UIElement element = target; element != null; element = element.Parent)
            {
                UIElement sender = element;
                Application.Run(() => sender.Raise(name, e));
            }
        }
    }
}
