/*
 * Stores, per type, a pair of delegates that return an int id and a string name, so generic code
 * can read those values from any type registered here. Register<T> files both under typeof(T);
 * Get<T> casts them back.
 */
using System;
using System.Collections.Generic;


delegate int get_id<T>(T a);
delegate string get_name<T>(T a);


class LambdaRegister
{
    static IDictionary<Type, object> register_id;
    static IDictionary<Type, object> register_name;
    
    /*
     * Register animal.
     * Specify the lambdas for animal.
     */
    public static void Register<T>(get_id<T> gi, get_name<T> gn)
    {
        if (register_id == null)
        {
            register_id = new Dictionary<Type, object>();
            register_name = new Dictionary<Type, object>();
        }
        register_id[typeof(T)] = gi;
        register_name[typeof(T)] = gn;
    }
    
    /*
     * Get lambdas for specified animal type.
     */
    public static void Get<T>(out get_id<T> gi, out get_name<T> gn)
    {
        // Register<T> must run first: before any call the dictionaries are null, and a type never
        // registered makes the indexer throw KeyNotFoundException.
        gi = register_id[typeof(T)] as get_id<T>;
        gn = register_name[typeof(T)] as get_name<T>;
    }
}
