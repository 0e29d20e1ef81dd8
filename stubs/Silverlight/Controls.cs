// Stands in for Silverlight's controls and shapes. They hold their state; nothing is drawn.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        private UIElement _content;
        public UIElement Content
        {
            get { return _content; }
            // A null Content is not accepted here, since its Parent is set unconditionally;
            // Silverlight's UserControl accepts null.
            set { _content = value; value.Parent = this; }
        }
        internal override IEnumerable<UIElement> VisualChildren => _content == null ? Enumerable.Empty<UIElement>() : new[] { _content };
    }

    /// <summary>Keeps each element's parent, so mouse events can bubble up.</summary>
    public class UIElementCollection : Collection<UIElement>
    {
        private readonly UIElement _owner;
        internal UIElementCollection(UIElement owner) { _owner = owner; }
        protected override void InsertItem(int index, UIElement item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }
    }

    public class Panel : FrameworkElement
    {
        public Panel() { Children = new UIElementCollection(this); }
        public UIElementCollection Children { get; }
        internal override IEnumerable<UIElement> VisualChildren => Children;
    }

    public class Grid : Panel { }

    public class Canvas : Panel
    {
        public static readonly DependencyProperty LeftProperty = new DependencyProperty();
        public static readonly DependencyProperty TopProperty = new DependencyProperty();
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
        /// <summary>
        /// Foreground starts null here, where Silverlight's TextBlock defaults to a black brush, so
        /// Plugin.Screen prints no colour for a block until one is set.
        /// </summary>
        public Brush Foreground { get; set; }
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }

    public class CheckBox : ToggleButton { }

    public enum MediaElementState { Playing, Stopped }

    /// <summary>With no decoder, every track is one second of silence.</summary>
    public class MediaElement : FrameworkElement
    {
        private readonly DispatcherTimer _track = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        public MediaElement()
        {
            _track.Tick += delegate
            {
                Stop();
                MediaEnded?.Invoke(this, new RoutedEventArgs());
            };
        }
        public MediaElementState CurrentState { get; private set; } = MediaElementState.Stopped;
        public event RoutedEventHandler MediaEnded;
        public void Play()
        {
            CurrentState = MediaElementState.Playing;
            _track.Start();
        }
        public void Stop()
        {
            CurrentState = MediaElementState.Stopped;
            _track.Stop();
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    public class ToggleButton : FrameworkElement
    {
        public object Content { get; set; }
        public bool? IsChecked { get; set; } = false;
        public event RoutedEventHandler Click;
        internal void Toggle()
        {
            IsChecked = IsChecked != true;
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Shapes
{
    public class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }
    }
    public class Ellipse : Shape { }
    public class Rectangle : Shape { }
}
