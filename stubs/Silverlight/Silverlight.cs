// Stand-in for the Silverlight plug-in, which no registry serves: only the members that StSilverCat
// calls, in the namespaces it names. No renderer is rebuilt: the controls hold their state, the markup
// reader builds the element tree, and Silverlight.Host plays the plug-in's side (start, click, stop).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;

namespace System.Windows
{
    public class Application
    {
        const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";

        public Application() { Current = this; }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal void RaiseStartup() { Startup?.Invoke(this, new StartupEventArgs()); }
        internal void RaiseExit() { Exit?.Invoke(this, EventArgs.Empty); }
        internal void RaiseUnhandledException(ApplicationUnhandledExceptionEventArgs e) { UnhandledException?.Invoke(this, e); }

        /// Reads the markup embedded at "/Assembly;component/Name.xaml" into the component.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using (Stream stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
            {
                Load(component, component, XElement.Load(stream));
            }
        }

        static void Load(object component, object target, XElement element)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (attribute.IsNamespaceDeclaration)
                    continue;
                if (attribute.Name.NamespaceName == XamlNamespace)
                {
                    if (name == "Name")
                        ((FrameworkElement)component).names[attribute.Value] = target;
                    continue;
                }
                EventInfo handler = target.GetType().GetEvent(name);
                PropertyInfo property = target.GetType().GetProperty(name);
                // Attributes that name neither an event nor a string-typed property are silently
                // dropped, and values are never converted, so Width="100" has no effect in this
                // stub; Silverlight's XAML parser converts such values and fails on unknown
                // attributes.
                if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                else if (property != null && property.PropertyType.IsAssignableFrom(typeof(string)))
                    property.SetValue(target, attribute.Value);
            }
            foreach (XElement child in element.Elements())
            {
                // Property elements such as Grid.RowDefinitions only lay out or style the page.
                if (child.Name.LocalName.Contains('.'))
                    continue;
                UIElement created = (UIElement)Activator.CreateInstance(typeof(Panel).Assembly.GetType("System.Windows.Controls." + child.Name.LocalName));
                Load(component, created, child);
                if (target is Panel panel)
                    panel.Children.Add(created);
                else
                    ((UserControl)target).Content = created;
            }
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled) { ExceptionObject = ex; Handled = handled; }

        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Threading.Dispatcher Dispatcher { get; } = new Threading.Dispatcher();
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public object Tag { get; set; }

        public object FindName(string name)
        {
            names.TryGetValue(name, out object found);
            return found;
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// The action is only queued here and runs once Host drains the queue after an event
        /// returns, whereas Silverlight runs it later on the UI thread and returns a
        /// DispatcherOperation.
        /// </summary>
        public void BeginInvoke(Action a) { queue.Enqueue(a); }

        internal void Run()
        {
            while (queue.Count > 0)
                queue.Dequeue()();
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// The hosting page's script engine: shows the script as the page's error console would.
        public object Eval(string code)
        {
            // This stub writes the script to standard error and returns null instead of running it
            // in the page, as Silverlight does.
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void RaiseClick() { Click?.Invoke(this, new RoutedEventArgs()); }
    }

    public class ListBox : Control
    {
        public List<object> Items { get; } = new List<object>();
    }

    public class ListBoxItem : ContentControl
    {
    }

    public class TextBox : Control
    {
        public string Text { get; set; }
    }
}

namespace Silverlight
{
    /// The plug-in's side, which is no Silverlight API: it starts the application, clicks buttons and
    /// stops it, hands what a handler throws to Application.UnhandledException, and runs the
    /// dispatcher's queue once each event has returned.
    public static class Host
    {
        public static void Start(Application app) { Raise(app.RaiseStartup); }

        public static void Click(Button button) { Raise(button.RaiseClick); }

        public static void Stop(Application app) { app.RaiseExit(); }

        static void Raise(Action handlers)
        {
            try
            {
                handlers();
            }
            catch (Exception ex)
            {
                ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs(ex, false);
                Application.Current.RaiseUnhandledException(e);
                if (!e.Handled)
                    throw;
            }
            Deployment.Current.Dispatcher.Run();
        }
    }
}
