/*
 * Each typed reader fetches through get, then converts with the invariant culture, so a stored 1.5
 * reads the same on any device locale. ToHashtable parses with System.Text.Json and hands the root
 * to fromJson, which builds the tree recursively. toJson runs the reverse walk through writeJson,
 * so a table parsed from JSON writes back as JSON of the same shape, though key order may change.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.Json;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Typed reads of Hashtable entries (a missing or null entry reads as 0, "", false or null) and
/// JSON text to and from Hashtable: objects become Hashtable, arrays ArrayList, whole numbers
/// long, other numbers double.
/// </summary>
public static class HashtableExtensions
{
    /// <summary>
    /// Converts any stored value to text, e.g. long 7 gives "7" and double 1.5 gives "1.5".
    /// </summary>
    public static string HashToString(this Hashtable hash, string key)
    {
        object v = get(hash, key);
        return v == null ? "" : Convert.ToString(v, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A double rounds to the nearest int (2.6 gives 3); a non-integer string throws
    /// FormatException and a long beyond int range throws OverflowException.
    /// </summary>
    public static int HashToInt(this Hashtable hash, string key)
    {
        object v = get(hash, key);
        return v == null ? 0 : Convert.ToInt32(v, CultureInfo.InvariantCulture);
    }

    public static long HashToLong(this Hashtable hash, string key)
    {
        object v = get(hash, key);
        return v == null ? 0 : Convert.ToInt64(v, CultureInfo.InvariantCulture);
    }

    public static float HashToFloat(this Hashtable hash, string key)
    {
        object v = get(hash, key);
        return v == null ? 0f : Convert.ToSingle(v, CultureInfo.InvariantCulture);
    }

    public static bool HashToBool(this Hashtable hash, string key)
    {
        object v = get(hash, key);
        if (v == null) return false;
        if (v is bool) return (bool)v;
        string s = v as string;
        if (s != null)
        {
            bool b;
            // bool.TryParse ignores case, so "True" parses; any other text is true unless it is
            // "0" or empty, so "no" reads as true.
            return bool.TryParse(s, out b) ? b : s != "0" && s.Length > 0;
        }
        return Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0;
    }

    public static T HashToObject<T>(this Hashtable hash, string key)
    {
        object v = get(hash, key);
        // No conversion happens: a JSON number is a boxed long, so asking for int gives default 0;
        // HashToInt or HashToValue convert it.
        return v is T ? (T)v : default(T);
    }

    /// <summary>An enum entry may be stored as the enum or as its number.</summary>
    public static T HashToValue<T>(this Hashtable hash, string key)
    {
        object v = get(hash, key);
        if (v == null) return default(T);
        if (v is T) return (T)v;
        // A number such as long 2 becomes the enum member with value 2; other types go through
        // Convert.ChangeType, so long 5 as int gives 5.
        if (typeof(T).IsEnum) return (T)Enum.ToObject(typeof(T), Convert.ToInt64(v, CultureInfo.InvariantCulture));
        return (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture);
    }

    public static GameObject HashToGameObject(this Hashtable hash, string key)
    {
        return get(hash, key) as GameObject;
    }

    public static UnityAction HashToCallBack(this Hashtable hash, string key)
    {
        return get(hash, key) as UnityAction;
    }

    /// <summary>The entry as an array of tables (from a JSON array of objects or a Hashtable[]).</summary>
    public static Hashtable[] HashToHashArr(this Hashtable hash, string key)
    {
        object v = get(hash, key);
        // A stored Hashtable[] is returned itself, not copied, so changes to it show in the table.
        if (v is Hashtable[]) return (Hashtable[])v;
        IList list = v as IList;
        // An absent or non-list entry gives an empty array, never null.
        if (list == null) return new Hashtable[0];
        Hashtable[] result = new Hashtable[list.Count];
        for (int i = 0; i < list.Count; i++)
            result[i] = list[i] as Hashtable;
        return result;
    }

    public static int[] HashArrayListToIntArr(this Hashtable hash, string key)
    {
        IList list = get(hash, key) as IList;
        if (list == null) return new int[0];
        int[] result = new int[list.Count];
        for (int i = 0; i < list.Count; i++)
            result[i] = Convert.ToInt32(list[i], CultureInfo.InvariantCulture);
        return result;
    }

    /// <summary>Parses a JSON object; null when the text is not one.</summary>
    public static Hashtable ToHashtable(this string json)
    {
        if (string.IsNullOrEmpty(json)) return null;
        try
        {
            // The document is disposed only after fromJson has copied every value out; a root that
            // is an array or a scalar fails the cast and gives null.
            using (JsonDocument doc = JsonDocument.Parse(json))
                return fromJson(doc.RootElement) as Hashtable;
        }
        catch (JsonException e)
        {
            Logger.err("ToHashtable: " + e.Message);
            return null;
        }
    }

    public static string toJson(this Hashtable hash)
    {
        StringBuilder sb = new StringBuilder();
        writeJson(sb, hash);
        return sb.ToString();
    }

    static object get(Hashtable hash, string key)
    {
        // Hashtable's indexer yields null for an absent key, so absent and stored-null entries
        // look the same to every reader.
        return hash == null || key == null ? null : hash[key];
    }

    static object fromJson(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                Hashtable h = new Hashtable();
                foreach (JsonProperty p in e.EnumerateObject())
                    h[p.Name] = fromJson(p.Value);
                return h;
            case JsonValueKind.Array:
                ArrayList list = new ArrayList();
                foreach (JsonElement item in e.EnumerateArray())
                    list.Add(fromJson(item));
                return list;
            case JsonValueKind.String:
                return e.GetString();
            case JsonValueKind.Number:
                long l;
                // Whole numbers that fit in 64 bits become long, e.g. 3; 3.5, 3.0 or a number
                // beyond long range becomes double.
                if (e.TryGetInt64(out l)) return l;
                return e.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }

    static void writeJson(StringBuilder sb, object v)
    {
        // Branch order matters: IDictionary comes before IEnumerable because a Hashtable is
        // enumerable, string before IEnumerable because a string enumerates its chars, and bool
        // and Enum before IConvertible, which would write True or the enum's name.
        if (v == null)
        {
            sb.Append("null");
        }
        else if (v is IDictionary)
        {
            sb.Append('{');
            bool first = true;
            foreach (DictionaryEntry entry in (IDictionary)v)
            {
                if (!first) sb.Append(',');
                first = false;
                // Keys are written as strings whatever their type, so int key 3 becomes "3"; order
                // follows the table's enumeration, not insertion.
                writeString(sb, Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
                sb.Append(':');
                writeJson(sb, entry.Value);
            }
            sb.Append('}');
        }
        else if (v is string)
        {
            writeString(sb, (string)v);
        }
        else if (v is bool)
        {
            sb.Append((bool)v ? "true" : "false");
        }
        else if (v is IEnumerable && !(v is string))
        {
            sb.Append('[');
            bool first = true;
            foreach (object item in (IEnumerable)v)
            {
                if (!first) sb.Append(',');
                first = false;
                writeJson(sb, item);
            }
            sb.Append(']');
        }
        else if (v is Enum)
        {
            sb.Append(Convert.ToInt64(v, CultureInfo.InvariantCulture));
        }
        else if (v is IConvertible && !(v is char) && !(v is DateTime))
        {
            // Numbers use the invariant culture, so 1.5 never comes out as 1,5.
            sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture));
        }
        else
        {
            writeString(sb, v.ToString());
        }
    }

    static void writeString(StringBuilder sb, string s)
    {
        sb.Append(JsonSerializer.Serialize(s));
    }
}
