using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 监听屏幕点击：每次按下时发布被点中(选中)的物体(没有选中时为null)
/// </summary>
public class ListenScreenBeClick : MonoBehaviour
{
    public static ListenScreenBeClick Instance;

    /// <summary>
    /// 被点中的物体
    /// </summary>
    public ReactiveProperty<GameObject> ScreenBeClickObj = new ReactiveProperty<GameObject>();

    public static void AutoInit()
    {
        if (Instance != null)
        {
            return;
        }
        GameObject obj = new GameObject("ListenScreenBeClick");
        DontDestroyOnLoad(obj);
        Instance = obj.AddComponent<ListenScreenBeClick>();
    }

    private void Update()
    {
        if (!Input.GetMouseButtonDown(0))
        {
            return;
        }
        // Cleared first so that clicking the same object twice is published twice.
        ScreenBeClickObj.Value = null;
        ScreenBeClickObj.Value = EventSystem.current.currentSelectedGameObject;
    }
}
