// Stand-in for the Silverlight runtime's XAML reader, behind Application.LoadComponent: builds the
// element tree of an embedded XAML, registers its names and hooks its handlers.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace System.Windows
{
    internal class XamlLoader
    {
        private static readonly XNamespace presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";

        private object component;
        private Dictionary<string, object> names = new Dictionary<string, object>();

        public XamlLoader(object component)
        {
            this.component = component;
            FrameworkElement root = component as FrameworkElement;
            if (root != null)
                names = root.Names;
        }

        /// <summary>
        /// Reads /Assembly;component/NAME.xaml from the component's assembly and applies its root
        /// element to the component.
        /// </summary>
        public void Load(Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            // Whatever assembly the uri names, the resource is read from the component's own
            // assembly.
            path = path.Substring(path.IndexOf(";component/") + ";component/".Length);
            Apply(component, XElement.Load(component.GetType().Assembly.GetManifestResourceStream(path)));
        }

        private void Apply(object target, XElement element)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration || attribute.Name == x + "Class")
                    continue;
                if (attribute.Name == x + "Name")
                {
                    // A repeated x:Name overwrites the earlier entry, whereas Silverlight's XAML
                    // parser throws.
                    names[attribute.Value] = target;
                    ((FrameworkElement)target).Name = attribute.Value;
                }
                else
                    SetMember(target, element, attribute.Name.LocalName, attribute.Value);
            }
            // Only child elements are read, so text written directly inside an element is dropped,
            // though Silverlight uses it as content.
            foreach (XElement child in element.Elements())
            {
                int dot = child.Name.LocalName.IndexOf('.');
                if (dot > 0)
                {
                    IList items = (IList)target.GetType().GetProperty(child.Name.LocalName.Substring(dot + 1)).GetValue(target);
                    foreach (XElement item in child.Elements())
                        items.Add(Create(item));
                }
                else
                {
                    PropertyInfo children = target.GetType().GetProperty("Children");
                    if (children != null)
                        ((IList)children.GetValue(target)).Add(Create(child));
                    else
                        target.GetType().GetProperty("Content").SetValue(target, Create(child));
                }
            }
        }

        private object Create(XElement element)
        {
            object created = Activator.CreateInstance(ResolveType(element.Name));
            Apply(created, element);
            return created;
        }

        /// <summary>
        /// The default namespace is System.Windows.Controls, .Shapes and System.Windows of this
        /// stand-in; clr-namespace:NS names NS, in the component's assembly or this one.
        /// </summary>
        private Type ResolveType(XName name)
        {
            string[] namespaces = new string[] { "System.Windows.Controls", "System.Windows.Shapes", "System.Windows" };
            if (name.Namespace != presentation)
                namespaces = new string[] { name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0] };
            foreach (string ns in namespaces)
            {
                // Any assembly part of a clr-namespace is ignored; only the component's assembly
                // and this one are searched.
                Type type = component.GetType().Assembly.GetType(ns + "." + name.LocalName) ?? typeof(Application).Assembly.GetType(ns + "." + name.LocalName);
                if (type != null)
                    return type;
            }
            throw new ArgumentException("Unknown XAML element " + name);
        }

        private void SetMember(object target, XElement element, string name, string value)
        {
            Type type = target.GetType();
            int dot = name.IndexOf('.');
            EventInfo ev = type.GetEvent(name);
            PropertyInfo property = type.GetProperty(name);
            if (dot > 0)
            {
                FieldInfo field = ResolveType(element.GetDefaultNamespace() + name.Substring(0, dot)).GetField(name.Substring(dot + 1) + "Property");
                if (field == null)
                    throw new ArgumentException("Cannot set " + name + " on " + type.Name);
                DependencyProperty dp = (DependencyProperty)field.GetValue(null);
                ((DependencyObject)target).SetValue(dp, Convert(value, dp.PropertyType));
            }
            else if (ev != null)
            {
                MethodInfo handler = component.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, component, handler));
            }
            else if (property != null)
                property.SetValue(target, Convert(value, property.PropertyType));
            else
                throw new ArgumentException("Cannot set " + name + " on " + type.Name);
        }

        private static object Convert(string value, Type type)
        {
            // Markup extensions such as Binding or StaticResource are not evaluated, so a string
            // or object property gets the literal text.
            if (type == typeof(string) || type == typeof(object))
                return value;
            if (type.IsEnum)
                return Enum.Parse(type, value);
            if (type == typeof(ImageSource))
                return new BitmapImage(new Uri(value, UriKind.Relative));
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
