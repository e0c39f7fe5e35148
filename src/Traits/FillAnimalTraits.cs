using System;
using System.Windows.Controls;
using Models;

namespace Traits
{
    /// Interface for fill animal traits.
    public interface FillAnimalTraits<T>
    {
        void Apply(ListBoxItem item, T obj);
    }


    /// Implementation for Cat fill animal traits.
    public class FillCatTraits: FillAnimalTraits<Cat>
    {
        public void Apply(ListBoxItem item, Cat cat)
        {
            item.Tag = cat.Id;
            // With Name "Tom" the text is "cat: Tom".
            item.Content = String.Format("cat: {0}", cat.Name);
        }
    }

    /// Implementation for Mouse fill animal traits.
    public class FillMouseTraits: FillAnimalTraits<Mouse>
    {
        public void Apply(ListBoxItem item, Mouse mouse)
        {
            item.Tag = mouse.MouseId;
            item.Content = String.Format("mouse: {0}", mouse.MouseName);
        }
    }
}
