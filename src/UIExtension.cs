using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI扩展：组件获取、图片设置、用CanvasGroup显示/隐藏(不改变激活状态)
/// </summary>
public static class UIExtension
{
    /// <summary>
    /// Hides the object through its CanvasGroup (added when missing): invisible and not clickable,
    /// while the object stays active.
    /// </summary>
    public static void HideCanvasGroup(this Transform trans)
    {
        CanvasGroup canvasGroup = GetCanvasGroup(trans);
        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
    }

    /// <summary>
    /// Shows the object through its CanvasGroup (added when missing): visible and clickable.
    /// </summary>
    public static void ShowCanvasGroup(this Transform trans)
    {
        CanvasGroup canvasGroup = GetCanvasGroup(trans);
        canvasGroup.alpha = 1;
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
    }

    public static Text GetText(this Transform trans)
    {
        return trans.GetComponent<Text>();
    }

    public static Image GetImage(this Transform trans)
    {
        return trans.GetComponent<Image>();
    }

    public static Button GetButton(this Transform trans)
    {
        return trans.GetComponent<Button>();
    }

    /// <summary>
    /// 子物体上的文本
    /// </summary>
    public static Text GetChiText(this Transform trans)
    {
        return trans.GetComponentInChildren<Text>();
    }

    public static void SetImage(this Image image, Sprite sprite)
    {
        if (image == null)
        {
            return;
        }
        image.sprite = sprite;
    }

    public static void SetTransfromImage(this Transform trans, Sprite sprite)
    {
        trans.GetImage().SetImage(sprite);
    }

    private static CanvasGroup GetCanvasGroup(Transform trans)
    {
        CanvasGroup canvasGroup = trans.GetComponent<CanvasGroup>();
        if (canvasGroup == null)
        {
            canvasGroup = trans.gameObject.AddComponent<CanvasGroup>();
        }
        return canvasGroup;
    }
}
