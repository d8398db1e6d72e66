using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Complementos comunes para extender la funcionalidad de colecciones usando linq.
/// </summary>
public static class LinqCompl
{
    /// <summary>
    /// Returns the position of the first element equal to item, or -1 if none matches. Calls Equals
    /// on each element, so a null element throws.
    /// </summary>
    public static int FindIndex<T>(this IEnumerable<T> ie, T item)
    {
        int i = 0;

        foreach(T e in ie)
        {
            if(e.Equals(item))
                return i;
            
            i++;
        }

        return -1;
    }

    public static IEnumerable<int> SelectIndexesWhere<T>(this IEnumerable<T> ie, Func<T, bool> condition)
    {
        // ElementAt re-walks the source for every index, so cost grows with the square of the
        // length on sequences that are not lists.
        return ie.Select((e, i) => i).Where(i => condition(ie.ElementAt(i)));
    }

    /// <summary>
    /// Retorna un elemento al azar de una lista. Si la lista es vacía, retorna default/null.
    /// </summary>
    public static T GetRandom<T>(this IEnumerable<T> ie) where T : class
    {
        // Count walks the whole sequence once, and picking the item walks it again, so a lazy
        // source is enumerated twice.
        return ie.Count() != 0 ? ie.RandomItem() : default(T);
    }

    /// <summary>
    /// Retorna un elemento int al azar de una lista. Si la lista es vacía, retorna -1.
    /// </summary>
    public static int GetRandom(this IEnumerable<int> ie)
    {
        // -1 for an empty list cannot be told apart from a list that really holds -1.
        return ie.Count() != 0 ? ie.RandomItem() : -1;        
    }

    /// <summary>
    /// Retorna un elemento al azar de una lista. Si la lista está vacía, EXPLOTA!!!
    /// </summary>
    static T RandomItem<T>(this IEnumerable<T> ie)
    {        
        // Range with int bounds excludes the upper one, so the index is always within 0 to
        // Count-1.
        return ie.ElementAt(ie.GetRandomIndex());
    }

    static T GetRandomExcept<T>(this IEnumerable<T> ie, IEnumerable<T> exceptions) where T : class
    {
        // Exceptions are compared with Equals, so a null in exceptions throws.
        return ie.Where(o => !exceptions.Any(e => e.Equals(o))).GetRandom();
    }

    public static int GetRandomIndex<T>(this IEnumerable<T> ie)
    {     
        return UnityEngine.Random.Range(0, ie.Count());
    }

    /* All, Any, First, Last, Where y Sum, equivalentes de Linq pero con el contador del index */
    
    public static bool All<T>(this IEnumerable<T> ie, Func<T, int, bool> condition)
    {
        var i = 0;
        // The counter is captured by the lambda, so it only matches the index while the predicate
        // runs once per element in order.
        return ie.All(e => condition(e, i++));
    }


    public static bool Any<T>(this IEnumerable<T> ie, Func<T, int, bool> condition)
    {
        var i = 0;
        return ie.Any(e => condition(e, i++));
    }

    public static T First<T>(this IEnumerable<T> ie, Func<T, int, bool> condition)
    {
        var i = 0;
        return ie.First(e => condition(e, i++));
    }

    public static T Last<T>(this IEnumerable<T> ie, Func<T, int, bool> condition)
    {
        // Enumerable's indexed Where gives each element its own position; Last keeps the last match.
        return Enumerable.Where(ie, condition).Last();
    }

    public static IEnumerable<T> Where<T>(this IEnumerable<T> ie, Func<T, int, bool> condition)
    {
        var i = 0;
        return ie.Where(e => condition(e, i++));
    }

    public static float Sum<T>(this IEnumerable<T> ie, Func<T, int, float> condition)
    {
        var i = 0;
        return ie.Sum(e => condition(e, i++));
    }

    /// <summary>
    /// Ejecuta la acción en cada elemento de la colección si cumple la condición y retorna la colección.
    /// </summary>
    public static IEnumerable<T> ForeachWhere<T>(this IEnumerable<T> ie, Func<T, bool> condition, Action<T> action)
    {
        foreach(T o in ie)
            if (condition(o))
                action(o);

        // Returns the same sequence, so a lazy source is enumerated again by the caller.
        return ie;
    }


    // FLOAT
    public static float GetWithFloatingLength(this float f, int n)
    {
        var value = Mathf.Pow(10, n);

        // Rounds to n decimal places, e.g. 3.14159 with n 2 gives round(314.159)/100 = 3.14.
        return Mathf.Round(f * value)/value;
    }
    
    // COLOR
    
    public static string ToHexRGB(this Color c)
    {
      return string.Format("#{0:X2}{1:X2}{2:X2}", ToByte(c.r), ToByte(c.g), ToByte(c.b));
    }

    static byte ToByte(float f)
    {
      f = Mathf.Clamp01(f);
      // The cast truncates, so 0.999 gives 254 and only 1.0 gives 255.
      return (byte) (f * 255);
    }
}

public class SelfDestruct : MonoBehaviour
{
    // Start is called before the first frame update
    
    public float secondsLeft;
    
    void Start()
    {
        // Counts from Start, so secondsLeft must be set before the first frame.
        StartCoroutine(WaitAndDestroy());
    }

    IEnumerator WaitAndDestroy()
    {
        yield return new WaitForSeconds(secondsLeft);
        Destroy(gameObject);
    }
}
