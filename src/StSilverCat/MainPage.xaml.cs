/*
 * Shows four ways to fill one ListBox with cats and mice, and for each button puts the source of
 * its approach into textBox1. The constructor builds the data lists and registers the lookups that
 * the generic fill methods later read by type: AnimalRegister, LambdaRegister and
 * AnimalFillListBoxRegister. Each click clears the list, then adds all cats followed by all mice.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Traits;
using Models;


namespace StSilverCat
{
    public partial class MainPage : UserControl
    {
        IList<Cat> cats;
        IList<Mouse> mice;
        
        public MainPage()
        {
            InitializeComponent();

            // Load data with lists
            cats = new List<Cat>();
            cats.Add(new Cat(1, "Sockington"));
            cats.Add(new Cat(2, "Scarlett"));
            cats.Add(new Cat(3, "Tom"));

            mice = new List<Mouse>();
            mice.Add(new Mouse(1, "Jerry"));
            mice.Add(new Mouse(2, "Mickey"));
            mice.Add(new Mouse(3, "Speedy"));

            // Register animal traits
            AnimalRegister.Register<Cat>(new CatTraits());
            // These registrations must run before any button is clicked, because each fillGeneric
            // method fetches its lookup by typeof(T) and a missing entry throws.
            AnimalRegister.Register<Mouse>(new MouseTraits());
            
            // Register with lambdas
            LambdaRegister.Register<Cat>(
                    delegate (Cat p) { return p.Id; },
                    delegate (Cat p) { return p.Name; });
            // Anonymous delegates map Mouse's differently named MouseId and MouseName onto the
            // same get_id/get_name shape used for Cat.
            LambdaRegister.Register<Mouse>(
                    delegate (Mouse p) { return p.MouseId; },
                    delegate (Mouse p) { return p.MouseName; });
            
            // Register fill animal traits
            AnimalFillListBoxRegister.Register<Cat>(new FillCatTraits());
            AnimalFillListBoxRegister.Register<Mouse>(new FillMouseTraits());
        }

        /// <summary>
        /// Direct approach, with no lookup: one loop per type. For example, Cat 1 "Sockington"
        /// becomes an item with Tag 1 and Content "T Sockington".
        /// </summary>
        private void button0_Click(object sender, RoutedEventArgs e)
        {
            // Verbatim string: each doubled quote becomes one quote character in the displayed
            // source.
            textBox1.Text = 
@"
foreach (Models.Cat cat in cats)
{
    ListBoxItem item = new ListBoxItem();
    item.Tag = cat.Id;
    item.Content = ""T "" + cat.Name;
    animalListBox.Items.Add(item);
}
foreach (Models.Mouse mouse in mice)
{
    ListBoxItem item = new ListBoxItem();
    item.Tag = mouse.MouseId;
    item.Content = ""T "" + mouse.MouseName;
    animalListBox.Items.Add(item);
}
";
            
            // Cleared first so each click replaces the list instead of appending to it.
            animalListBox.Items.Clear();
            foreach (Cat cat in cats)
            {
                ListBoxItem item = new ListBoxItem();
                item.Tag = cat.Id;
                item.Content = "T " + cat.Name;
                animalListBox.Items.Add(item);
            }
            foreach (Mouse mouse in mice)
            {
                ListBoxItem item = new ListBoxItem();
                item.Tag = mouse.MouseId;
                item.Content = "T " + mouse.MouseName;
                animalListBox.Items.Add(item);
            }
        }

        /// <summary>
        /// Reads id and name through the AnimalTraits&lt;T&gt; object registered for T, so one loop
        /// serves both Cat and Mouse.
        /// </summary>
        void fillGeneric1<T>(ListBox lb, IEnumerable<T> animals)
        {
            // generic
            AnimalTraits<T> traits = AnimalRegister.Get<T>();

            foreach (T animal in animals)
            {
                ListBoxItem item = new ListBoxItem();
                item.Content = traits.GetName(animal);
                item.Tag = traits.GetId(animal);
                animalListBox.Items.Add(item);
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            textBox1.Text = 
@"
AnimalTraits<T> traits = AnimalRegister.Get<T>();

foreach (T animal in animals)
{
    ListBoxItem item = new ListBoxItem();
    item.Content = traits.GetName(animal);
    item.Tag = traits.GetId(animal);
    animalListBox.Items.Add(item);
}
";
            
            animalListBox.Items.Clear();
            // Called for Cat before Mouse, so cats appear first in the list.
            fillGeneric1<Cat>(animalListBox, cats);
            fillGeneric1<Mouse>(animalListBox, mice);
        }

        /// <summary>
        /// Same loop as fillGeneric1, but the id and name come from the delegate pair in
        /// LambdaRegister, and each label gets the prefix "L ", e.g. "L Tom".
        /// </summary>
        void fillGeneric2<T>(ListBox lb, IEnumerable<T> animals)
        {
            get_id<T> gi;
            get_name<T> gn;
            LambdaRegister.Get<T>(out gi, out gn);

            foreach (T animal in animals)
            {
                ListBoxItem item = new ListBoxItem();
                item.Tag = gi(animal);
                item.Content = "L " + gn(animal);
                animalListBox.Items.Add(item);
            }
        }
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            textBox1.Text = 
@"
get_id<T> gi;
get_name<T> gn;
LambdaRegister.Get<T>(out gi, out gn);

foreach (T animal in animals)
{
    ListBoxItem item = new ListBoxItem();
    item.Tag = gi(animal);
    item.Content = ""L "" + gn(animal);
    animalListBox.Items.Add(item);
}
";
            animalListBox.Items.Clear();
            fillGeneric2<Cat>(animalListBox, cats);
            fillGeneric2<Mouse>(animalListBox, mice);
        }

        /// <summary>
        /// The registered FillAnimalTraits&lt;T&gt; writes the whole item, so the label format
        /// belongs to that type; FillCatTraits, for example, gives "cat: Scarlett".
        /// </summary>
        void fillGeneric3<T>(ListBox lb, IEnumerable<T> animals)
        {
            // generic
            FillAnimalTraits<T> traits = AnimalFillListBoxRegister.Get<T>();
            foreach (T animal in animals)
            {
                ListBoxItem item = new ListBoxItem();
                // The traits set both Tag and Content; Tag gets the animal's id.
                traits.Apply(item, animal);
                animalListBox.Items.Add(item);
            }
        }
        
        private void button3_Click(object sender, RoutedEventArgs e)
        {
            textBox1.Text = 
@"
FillAnimalTraits<T> traits = AnimalFillListBoxRegister.Get<T>();
foreach (T animal in animals)
{
    ListBoxItem item = new ListBoxItem();
    traits.Apply(item, animal);
    animalListBox.Items.Add(item);
}
";
            
            animalListBox.Items.Clear();
            fillGeneric3<Cat>(animalListBox, cats);
            fillGeneric3<Mouse>(animalListBox, mice);
        }
        
        /// <summary>
        /// ToListBoxItem is an extension method from AnimalFillListBoxRegister, so it resolves the
        /// same fill traits as fillGeneric3 through typeof(T).
        /// </summary>
        void fillGeneric4<T>(ListBox lb, IEnumerable<T> animals)
        {
            foreach (T animal in animals)
            {
                animalListBox.Items.Add(animal.ToListBoxItem());
            }
        }
        
        private void button4_Click(object sender, RoutedEventArgs e)
        {
            textBox1.Text = 
@"
foreach (T animal in animals)
{
    animalListBox.Items.Add(animal.ToListBoxItem());
}
";
            animalListBox.Items.Clear();
            fillGeneric4<Cat>(animalListBox, cats);
            fillGeneric4<Mouse>(animalListBox, mice);
        }
    }
}
