/*
 * A two-level map made of a dictionary of inner dictionaries. Reading an outer key through the
 * indexer creates an empty inner dictionary if none exists, so map[a][b] = v works without setup.
 * ContainsKey(a, b) checks both levels and creates nothing.
 */
using System.Collections.Generic;

/// <summary>
/// MultiKeyDictionary like (Dictionary<double, Dictionary<int, string>>) is easier to use.
/// Just create a new object of MultiKeyDictionary<double, int, string> and use it like Dictionary is used.
/// All Dictionary methods are available;
/// </summary>
public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    public new Dictionary<T2, T3> this[T1 key]
    {
        get
        {
            // Because of this, even a plain read adds an entry for a missing key.
            if (!this.ContainsKey(key))
            {
                this.Add(key, new Dictionary<T2, T3>());
            }

            Dictionary<T2, T3> returnObject;
            this.TryGetValue(key, out returnObject);

            return returnObject;
        }
    }

    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> returnValue;
        this.TryGetValue(key1, out returnValue);
        // TryGetValue leaves returnValue null when key1 is absent.
        if (returnValue == null)
        {
            return false;
        }
        else
        {
            return returnValue.ContainsKey(key2);
        }
    }
}
