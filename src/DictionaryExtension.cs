using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class DictionaryExtension
{

    /// <summary>
    /// 如果字典里面有这个键就返回值,没有就返回默认值
    /// </summary>
    /// <typeparam name="Tkey"></typeparam>
    /// <typeparam name="Tvalue"></typeparam>
    /// <param name="dict"></param>
    /// <param name="key"></param>
    public static Tvalue TryGet<Tkey, Tvalue>(this Dictionary<Tkey, Tvalue> dict, Tkey key)
    {
        // A missing key yields default(Tvalue), which cannot be told apart from a stored default.
        // A null key throws ArgumentNullException.
        Tvalue value;
        dict.TryGetValue(key, out value);
        return value;
    }


    /// <summary>
    /// 如果有这个键值就更新 没有就添加
    /// </summary>
    /// <typeparam name="Tkey"></typeparam>
    /// <typeparam name="Tvalue"></typeparam>
    /// <param name="dict"></param>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public static void AddData<Tkey, Tvalue>(this Dictionary<Tkey, Tvalue> dict, Tkey key, Tvalue value)
    {
        // Same result as dict[key] = value: an existing value is overwritten.
        if (dict.ContainsKey(key))
        {
            dict[key] = value;
        }
        else
        {
            dict.Add(key, value);
        }
    }


    /// <summary>
    /// 如果字典里面有这个键就移除,没有就返回;
    /// </summary>
    /// <typeparam name="Tkey"></typeparam>
    /// <typeparam name="Tvalue"></typeparam>
    /// <param name="dic"></param>
    /// <param name="key"></param>
    public static void RemoveKey<Tkey, Tvalue>(this Dictionary<Tkey, Tvalue> dic, Tkey key)
    {
        // A missing key is a no-op.
        if (dic.ContainsKey(key)) dic.Remove(key);
    }
}
