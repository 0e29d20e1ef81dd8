// Stands in for Silverlight's System.Windows: the application, the element tree and its events.
// Nothing is drawn; Plugin.Screen prints the tree instead.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    public struct Point
    {
        public Point(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class RoutedEventArgs : EventArgs { }
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex) { ExceptionObject = ex; }
        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        public Application() { Current = this; }
        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>Reads the view embedded beside the component's class into the component.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            using var stream = component.GetType().Assembly.GetManifestResourceStream(path.Substring(path.IndexOf("component/") + 10));
            Xaml.Fill(component, Xml.Linq.XElement.Load(stream), component);
        }

        internal void RaiseStartup() => Run(() => Startup?.Invoke(this, new StartupEventArgs()));
        internal void RaiseExit() => Run(() => Exit?.Invoke(this, EventArgs.Empty));

        /// <summary>Runs a handler as the plug-in does: what escapes it goes to UnhandledException,
        /// and is thrown on when no handler marks it handled.</summary>
        internal static void Run(Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception ex)
            {
                var e = new ApplicationUnhandledExceptionEventArgs(ex);
                Current.UnhandledException?.Invoke(Current, e);
                if (!e.Handled)
                    throw;
            }
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; internal set; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public sealed class DependencyProperty
    {
        internal DependencyProperty() { }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> _values = new();
        public void SetValue(DependencyProperty dp, object value) => _values[dp] = value;
        /// <summary>
        /// An unset property gives null here, where Silverlight gives its default value, such as 0
        /// for Canvas.Left.
        /// </summary>
        public object GetValue(DependencyProperty dp) => _values.TryGetValue(dp, out var value) ? value : null;
    }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
        public Transform RenderTransform { get; set; }
        public event MouseButtonEventHandler MouseLeftButtonDown, MouseLeftButtonUp;
        public event MouseEventHandler MouseEnter, MouseLeave, MouseMove;
        /// <summary>
        /// Nothing raises KeyUp in this stub, where Silverlight raises it when a key is released in
        /// the focused element.
        /// </summary>
        public event KeyEventHandler KeyUp;

        internal UIElement Parent;
        internal virtual IEnumerable<UIElement> VisualChildren => Enumerable.Empty<UIElement>();

        internal void Raise(string name, MouseEventArgs e)
        {
            switch (name)
            {
                case nameof(MouseLeftButtonDown): MouseLeftButtonDown?.Invoke(this, (MouseButtonEventArgs)e); break;
                case nameof(MouseLeftButtonUp): MouseLeftButtonUp?.Invoke(this, (MouseButtonEventArgs)e); break;
                case nameof(MouseEnter): MouseEnter?.Invoke(this, e); break;
                case nameof(MouseLeave): MouseLeave?.Invoke(this, e); break;
                default: MouseMove?.Invoke(this, e); break;
            }
        }
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> NameScope = new();
        public string Name { get; set; }
        public Dictionary<object, object> Resources { get; } = new();
        /// <summary>
        /// Only names Xaml.Fill stored on this element are found, so only a loaded component's root
        /// finds any; Silverlight searches the element's whole name scope.
        /// </summary>
        public object FindName(string name) => NameScope.TryGetValue(name, out var found) ? found : null;
    }
}
