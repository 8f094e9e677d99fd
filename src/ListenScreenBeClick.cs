using UniRx;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 监听屏幕点击：每次按下时发布被点中的按钮物体(没有点中按钮时为null)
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
        ScreenBeClickObj.Value = GetClickObj(Input.mousePosition);
    }

    /// <summary>
    /// The clickable button whose rectangle holds the pointer; where several overlap, the one whose
    /// centre is nearest to it.
    /// </summary>
    private static GameObject GetClickObj(Vector3 pointer)
    {
        GameObject clickObj = null;
        float minDistance = float.MaxValue;
        Vector3[] corners = new Vector3[4];
        foreach (Button button in FindObjectsOfType<Button>())
        {
            if (!button.interactable || IsClickThrough(button.transform))
            {
                continue;
            }
            button.GetComponent<RectTransform>().GetWorldCorners(corners);
            if (pointer.x < corners[0].x || pointer.x > corners[2].x || pointer.y < corners[0].y || pointer.y > corners[2].y)
            {
                continue;
            }
            Vector3 center = button.transform.position;
            float distance = (center.x - pointer.x) * (center.x - pointer.x) + (center.y - pointer.y) * (center.y - pointer.y);
            if (distance < minDistance)
            {
                minDistance = distance;
                clickObj = button.gameObject;
            }
        }
        return clickObj;
    }

    /// <summary>
    /// True when a CanvasGroup on the object or above lets clicks through (hidden or paused UI).
    /// </summary>
    private static bool IsClickThrough(Transform trans)
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
            {
                if (!group.blocksRaycasts)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
