using System.Collections.Generic;
using Models;

namespace Traits
{
    /** Interface for animal traits. */
    public interface AnimalTraits<T>
    {
        int GetId(T obj);
        string GetName(T obj);
    }


    /** Implementation for Cat animal traits. */
    public class CatTraits: AnimalTraits<Cat>
    {
        public int GetId(Cat cat)
        {
            return cat.Id;
        }
        public string GetName(Cat cat)
        {
            return cat.Name;
        }
    }


    /** Implementation for Mouse animal traits. */
    public class MouseTraits: AnimalTraits<Mouse>
    {
        public int GetId(Mouse mouse)
        {
            return mouse.MouseId;
        }
        public string GetName(Mouse mouse)
        {
            return mouse.MouseName;
        }
    }


    /** Register of animal traits. */
    public static class AnimalRegister
    {
        static IDictionary<System.Type, object> register;
        
        /**
         * Register animal.
         * Registers the specified traits.
         */
        public static void Register<T>(AnimalTraits<T> traits)
        {
            // The dictionary is created lazily on the first registration; Get before any Register
            // fails on the null dictionary.
            if (register == null)
                register = new Dictionary<System.Type, object>();
            // A later registration for the same type replaces the earlier one.
            register[typeof(T)] = traits;
        }
        
        /**
         * Get the actual traits for specified animal type.
         * Returns AnimalTraits<T> or null.
         */
        public static AnimalTraits<T> Get<T>()
        {
            // An unregistered type throws KeyNotFoundException; null comes back only if the stored
            // object is not an AnimalTraits<T>.
            return register[typeof(T)] as AnimalTraits<T>;
        }
    }
}
