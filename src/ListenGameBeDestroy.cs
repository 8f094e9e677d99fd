/*
 * Holds a static reactive flag that starts false. AutoInit spawns a GameObject carrying this
 * component that survives scene loads, and each call spawns another one.
 */
using UnityEngine;
using UniRx;

public class ListenGameBeDestroy : MonoBehaviour
{
    public static ReactiveProperty<bool> GameIsBeDestroy = new ReactiveProperty<bool>(false);


    public static void AutoInit()
    {
        GameObject obj = new GameObject("ListenGameBeDestroy");
        obj.AddComponent<ListenGameBeDestroy>();
        DontDestroyOnLoad(obj);
    }

    void OnDestroy()
    {
        
    }
}
