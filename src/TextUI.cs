/*
 * UI element whose Start, Update and Refresh add nothing beyond the base Refresh.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文本Ui
/// </summary>
public class TextUI : UIBase
{
    void Start()
    {

    }

    void Update()
    {

    }

    public override void Refresh()
    {
        base.Refresh();

    }
}
