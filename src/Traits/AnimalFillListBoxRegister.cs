/*
 * Maps each type to its FillAnimalTraits<T>, which writes an animal's id and label into a
 * ListBoxItem. Register<T> stores the traits under typeof(T); Get<T> returns them, and
 * ToListBoxItem uses them to build a new item for any value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Traits
{
    public static class AnimalFillListBoxRegister
    {
        static IDictionary<Type, object> register;
        
        /*
         * Register animal.
         * Registers the specified traits.
         */
        public static void Register<T>(FillAnimalTraits<T> traits)
        {
            if (register == null)
                register = new Dictionary<Type, object>();
            register[typeof(T)] = traits;
        }

        /*
         * Get the actual traits for specified animal type.
         * Returns FillAnimalTraits<T> or null.
         */
        public static FillAnimalTraits<T> Get<T>()
        {
            return register[typeof(T)] as FillAnimalTraits<T>;
        }
        
        /// <summary>
        /// Extends every type T; a T with no registered traits makes the indexer throw
        /// KeyNotFoundException, and nothing is registered before the first Register call.
        /// </summary>
        public static ListBoxItem ToListBoxItem<T>(this T obj)
        {
            FillAnimalTraits<T> traits = register[typeof(T)] as FillAnimalTraits<T>;
            ListBoxItem item = new ListBoxItem();
            traits.Apply(item, obj);
            return item;
        }
    }
}
