// Stand-in for the browser page that hosts the StSilverCat plug-in: it starts the app, clicks the
// button named by each line of standard input and prints what the page then shows. The page's script
// errors (HtmlPage.Window.Eval) go to standard error.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Silverlight;

static class Program
{
    static IEnumerable<UIElement> Elements(UIElement element)
    {
        yield return element;
        IEnumerable<UIElement> children = element is Panel panel ? panel.Children
            : element is UserControl control ? new[] { control.Content } : new UIElement[0];
        foreach (UIElement child in children)
            foreach (UIElement descendant in Elements(child))
                yield return descendant;
    }

    static void Main()
    {
        StSilverCat.App app = new StSilverCat.App();
        Host.Start(app);
        List<UIElement> page = Elements(app.RootVisual).ToList();
        List<Button> buttons = page.OfType<Button>().ToList();
        TextBox textBox = page.OfType<TextBox>().Single();
        ListBox listBox = page.OfType<ListBox>().Single();
        string captions = string.Join(", ", buttons.Select(b => b.Content));
        Console.WriteLine("Buttons: " + captions);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Button button = buttons.FirstOrDefault(b => (string)b.Content == line);
            if (button == null)
            {
                Console.WriteLine("No button \"" + line + "\"; the buttons are: " + captions);
                continue;
            }
            Host.Click(button);
            Console.WriteLine("== " + line + " ==");
            Console.WriteLine(textBox.Text);
            foreach (ListBoxItem item in listBox.Items)
                Console.WriteLine(item.Content + " (Tag " + item.Tag + ")");
        }
        Host.Stop(app);
    }
}
