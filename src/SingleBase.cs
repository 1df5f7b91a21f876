/*
 * Creates one shared T with new() on the first getInstance access and returns that same object
 * afterwards.
 */
using UnityEngine;

public class SingleBase<T> where T : new()
{
    private static T instance;
    public static T getInstance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
