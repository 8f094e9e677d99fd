using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 面板栈管理：面板预制体 Resources/UIPanel/&lt;PanelType&gt; 实例化在面板根节点(UIPanelCanvas)下
/// </summary>
public class UIPanelManager
{
    private static UIPanelManager mInstance;
    public static UIPanelManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new UIPanelManager();
            }
            return mInstance;
        }
    }

    private Transform mPanelRoot;
    private Stack<BasePanel> mPanelStack = new Stack<BasePanel>();
    /// <summary>
    /// The last instance of each panel type, reused while it is alive and not on the stack.
    /// </summary>
    private Dictionary<PanelType, BasePanel> mDic_type_panel = new Dictionary<PanelType, BasePanel>();

    /// <summary>
    /// Pauses the top panel and enters the new one on top of it. The panel is on the stack before
    /// its OnEnter runs, so a panel pushed from OnEnter lands above it.
    /// </summary>
    public void PushPanel(PanelType panelType)
    {
        CheckPanelRoot();
        BasePanel panel = GetPanel(panelType);
        if (panel == null)
        {
            return;
        }
        if (mPanelStack.Count > 0)
        {
            mPanelStack.Peek().OnPause();
        }
        panel.transform.SetAsLastSibling();
        mPanelStack.Push(panel);
        panel.OnEnter();
    }

    /// <summary>
    /// Exits the top panel and resumes the one below. The main panel is never removed: when it is
    /// the only panel left, the exit prompt is pushed instead.
    /// </summary>
    public void PopPanel()
    {
        CheckPanelRoot();
        if (mPanelStack.Count == 0)
        {
            return;
        }
        BasePanel top = mPanelStack.Peek();
        if (mPanelStack.Count == 1 && top.GetComponent<MainPanel>() != null)
        {
            PushPanel(PanelType.ExitGamePanel);
            return;
        }
        mPanelStack.Pop();
        top.OnExit();
        if (mPanelStack.Count > 0)
        {
            mPanelStack.Peek().OnSume();
        }
    }

    /// <summary>
    /// 当前最上层的面板(没有面板时为null)
    /// </summary>
    public BasePanel GetPeekPanel()
    {
        CheckPanelRoot();
        if (mPanelStack.Count == 0)
        {
            return null;
        }
        return mPanelStack.Peek();
    }

    private BasePanel GetPanel(PanelType panelType)
    {
        BasePanel panel;
        // A panel whose OnExit only hid it is still active and is shown again; one that was exited
        // by the base OnExit is inactive and about to be destroyed.
        if (mDic_type_panel.TryGetValue(panelType, out panel) && panel != null && panel.gameObject.activeSelf && !mPanelStack.Contains(panel))
        {
            return panel;
        }
        GameObject prefab = Resources.Load<GameObject>("UIPanel/" + panelType);
        if (prefab == null)
        {
            Debug.LogError("面板预制体不存在: UIPanel/" + panelType);
            return null;
        }
        GameObject panelObject = Object.Instantiate(prefab, mPanelRoot, false);
        panelObject.name = panelType.ToString();
        panel = panelObject.GetComponent<BasePanel>();
        mDic_type_panel[panelType] = panel;
        return panel;
    }

    /// <summary>
    /// Finds the panel root the first time it is needed.
    /// </summary>
    private void CheckPanelRoot()
    {
        if (mPanelRoot != null)
        {
            return;
        }
        UIPanelCanvas canvas = Object.FindObjectOfType<UIPanelCanvas>();
        mPanelRoot = canvas != null ? canvas.transform : null;
    }
}
