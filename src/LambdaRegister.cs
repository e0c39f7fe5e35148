using System;
using System.Collections.Generic;


/// <summary>
/// The type parameter is named Animal here, so inside LambdaRegister that name means the generic
/// type, not a model class.
/// </summary>
delegate int get_id<Animal>(Animal a);
delegate string get_name<Animal>(Animal a);


class LambdaRegister
{
    static IDictionary<Type, object> register_id;
    static IDictionary<Type, object> register_name;
    
    /*
     * Register animal.
     * Specify the lambdas for animal.
     */
    public static void Register<Animal>(get_id<Animal> gi, get_name<Animal> gn)
    {
        // Both dictionaries are created together, so checking one of them is enough.
        if (register_id == null)
        {
            register_id = new Dictionary<Type, object>();
            register_name = new Dictionary<Type, object>();
        }
        register_id[typeof(Animal)] = gi;
        // Name and id delegates are stored under the same key so one Get returns a matching pair.
        register_name[typeof(Animal)] = gn;
    }
    
    /*
     * Get lambdas for specified animal type.
     */
    public static void Get<Animal>(out get_id<Animal> gi, out get_name<Animal> gn)
    {
        // A type that was never registered throws KeyNotFoundException; if no type was registered
        // at all the dictionary is still null.
        gi = register_id[typeof(Animal)] as get_id<Animal>;
        gn = register_name[typeof(Animal)] as get_name<Animal>;
    }
}
