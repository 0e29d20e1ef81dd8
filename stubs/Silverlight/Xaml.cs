// Stands in for Silverlight's XAML reader, which Application.LoadComponent calls.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class Xaml
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>The stand-in's own types, for elements in the default namespace.</summary>
        private static readonly Dictionary<string, Type> Types = typeof(Xaml).Assembly.GetExportedTypes().ToDictionary(t => t.Name);

        /// <summary>Sets the element's attributes on target and adds its children to it. Names
        /// go to the component's name scope and handlers are the component's methods.</summary>
        internal static void Fill(object target, XElement xml, object component)
        {
            foreach (XAttribute a in xml.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name != X + "Class"))
            {
                if (a.Name == X + "Name")
                {
                    ((FrameworkElement)component).NameScope[a.Value] = target;
                    if (target is FrameworkElement element)
                        element.Name = a.Value;
                    continue;
                }
                var evt = target.GetType().GetEvent(a.Name.LocalName);
                if (evt != null)
                {
                    evt.AddEventHandler(target, Delegate.CreateDelegate(evt.EventHandlerType, component, a.Value));
                    continue;
                }
                var property = target.GetType().GetProperty(a.Name.LocalName);
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                // Attribute text becomes an enum or goes through Convert.ChangeType here;
                // Silverlight's parser also uses type converters, so values such as brush colours
                // are read there but not here.
                property.SetValue(target, type.IsEnum ? Enum.Parse(type, a.Value) : Convert.ChangeType(a.Value, type, CultureInfo.InvariantCulture));
            }
            foreach (XElement child in xml.Elements())
            {
                if (child.Name.LocalName.EndsWith(".Resources"))
                {
                    foreach (XElement resource in child.Elements())
                        ((FrameworkElement)target).Resources[resource.Attribute(X + "Name").Value] = Create(resource, component);
                }
                else if (target is Panel panel)
                    panel.Children.Add((UIElement)Create(child, component));
                else
                    ((UserControl)target).Content = (UIElement)Create(child, component);
            }
        }

        private static object Create(XElement xml, object component)
        {
            string ns = xml.Name.NamespaceName;
            Type type = ns.StartsWith("clr-namespace:")
                ? component.GetType().Assembly.GetType(ns.Substring(14) + "." + xml.Name.LocalName)
                : Types[xml.Name.LocalName];
            object created = Activator.CreateInstance(type);
            Fill(created, xml, component);
            return created;
        }
    }
}
