/*
 * Drives StSilverCat through the stub host: each test builds a fresh App, raises Startup with
 * Host.Start, clicks buttons found by x:Name and reads the list box and text box. The tests cover
 * the five captions, the same six items from every fill button, the page report after a throwing
 * click, repeat clicks, and lookups for types without traits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Models;
using Silverlight;
using StSilverCat;
using Traits;
using Xunit;

// The registers are static: every test is in this one class, so none run side by side.
public class StSilverCatTests
{
    static readonly string[] Captions = { "Plain", "Traits", "Lambdas", "Fill traits", "Extension" };

    /// <summary>
    /// Assert.IsType fails the test unless Startup set RootVisual to a MainPage, and returns it
    /// typed.
    /// </summary>
    static MainPage Start()
    {
        App app = new App();
        Host.Start(app);
        return Assert.IsType<MainPage>(app.RootVisual);
    }

    static Button Button(MainPage page, int index) { return (Button)page.FindName("button" + index); }

    static List<ListBoxItem> Items(MainPage page) { return ((ListBox)page.FindName("animalListBox")).Items.Cast<ListBoxItem>().ToList(); }

    [Fact]
    public void StartShowsTheFiveButtons()
    {
        MainPage page = Start();
        Assert.Equal(Captions, Enumerable.Range(0, Captions.Length).Select(i => Button(page, i).Content));
    }

    /// <summary>
    /// Each row gives a button index, the prefixes its cats and mice must carry, and a snippet its
    /// text box must show; row 3 expects "cat: Sockington" through "mouse: Speedy".
    /// </summary>
    [Theory]
    [InlineData(0, "T ", "T ", "item.Content = \"T \" + mouse.MouseName;")]
    [InlineData(1, "", "", "AnimalTraits<T> traits = AnimalRegister.Get<T>();")]
    [InlineData(2, "L ", "L ", "LambdaRegister.Get<T>(out gi, out gn);")]
    [InlineData(3, "cat: ", "mouse: ", "FillAnimalTraits<T> traits = AnimalFillListBoxRegister.Get<T>();")]
    [InlineData(4, "cat: ", "mouse: ", "animalListBox.Items.Add(animal.ToListBoxItem());")]
    public void EachWayListsTheCatsThenTheMiceAndShowsItsCode(int button, string cat, string mouse, string code)
    {
        MainPage page = Start();
        Host.Click(Button(page, button));
        Assert.Equal(
            new[] { cat + "Sockington", cat + "Scarlett", cat + "Tom", mouse + "Jerry", mouse + "Mickey", mouse + "Speedy" },
            Items(page).Select(item => item.Content));
        // Tags count 1 to 3 within each kind and restart for the mice.
        Assert.Equal(new object[] { 1, 2, 3, 1, 2, 3 }, Items(page).Select(item => item.Tag));
        Assert.Contains(code, ((TextBox)page.FindName("textBox1")).Text);
    }

    [Fact]
    public void AnErrorInAClickIsHandledAndReportedToThePageAfterTheHandlerReturned()
    {
        MainPage page = Start();
        StringWriter console = new StringWriter();
        TextWriter error = Console.Error;
        Console.SetError(console);
        string reportedDuringHandler = null;
        // Takes a snapshot of standard error when UnhandledException fires; the empty snapshot
        // demanded below means the page report is written later, when Raise drains the dispatcher
        // queue. Raise also rethrows unless a handler sets Handled.
        Application.Current.UnhandledException += (sender, e) => reportedDuringHandler = console.ToString();
        Button(page, 0).Click += delegate { throw new InvalidOperationException("a \"b\"\r\nc"); };
        try
        {
            Host.Click(Button(page, 0));
        }
        finally
        {
            Console.SetError(error);
        }
        Assert.Equal("", reportedDuringHandler);
        // The report must turn double quotes into apostrophes and the CR LF into a literal
        // backslash-n ahead of the stack trace.
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'b'\\nc   at ", console.ToString());
        Assert.EndsWith("\");" + Environment.NewLine, console.ToString());
    }

    [Fact]
    public void ASecondClickStillLeavesSixItems()
    {
        MainPage page = Start();
        for (int i = 0; i < Captions.Length; i++)
        {
            Host.Click(Button(page, i));
            Host.Click(Button(page, i));
            // Two clicks must give 6 items, not 12, so each fill has to clear the list first.
            Assert.Equal(6, Items(page).Count);
        }
    }

    [Fact]
    public void TypesWithoutTraitsFail()
    {
        Start();
        Assert.Throws<KeyNotFoundException>(() => AnimalRegister.Get<string>());
        Assert.Throws<KeyNotFoundException>(() => AnimalFillListBoxRegister.Get<string>());
        // The variable is typed as object, and the test requires this lookup to fail even though
        // Cat lists fine elsewhere.
        object cat = new Cat(1, "Tom");
        Assert.Throws<KeyNotFoundException>(() => cat.ToListBoxItem());
    }
}
