/*
 * Runs a step-by-step guide when constructed. Init registers guide entries by index, and
 * StartGuide shows the entry at the current index, which starts at 1. Completing a step increments
 * the index and shows again. The PlayerPrefs key GAME_GUIDE gates the run: the guide runs while
 * the stored value is not 1, and CompleteAllGuide stores 1.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class GuideBase
{

    public GuideBase()
    {
        // The constructor calls the virtual Init and StartGuide, so a subclass's overrides run
        // before that subclass's own constructor body.
        if (!IsCompleteGuide) return;

        Init();
        StartGuide();
    }



    protected virtual void Init()
    {
        AddGuideInfo(1, new GuideInfo()
        {
            Dir = $"长官好,欢迎来到瓦尔隆沙漠\n在这里动动手指,就能轻松赚钱",
            CloseLogic = null,
            ContinueLogic = () =>
            {
                CompleteShowingGuide();
            },
        });
    }


    Dictionary<int, GuideInfo> mDic_index_guideinfo = new Dictionary<int, GuideInfo>();
    public virtual void AddGuideInfo(int index, GuideInfo info)
    {
        // A repeated index is ignored, so the first entry added for it is kept.
        if (mDic_index_guideinfo.ContainsKey(index)) return;
        mDic_index_guideinfo.Add(index, info);
    }


    int ShowingGuideIndex = 1;

    /// <summary>
    /// 检查开始引导
    /// </summary>
    public virtual void StartGuide()
    {
        ShowGuide(ShowingGuideIndex);

    }

    public virtual void ShowGuide(int index)
    {
        UIPanelManager.Instance.PushPanel(PanelType.Guidepanel_automeger);


    }

    /// <summary>
    /// 完成当前显示的引导,继续显示下一个
    /// </summary>
    public virtual void CompleteShowingGuide()
    {
        ShowingGuideIndex++;
        ShowGuide(ShowingGuideIndex);
    }
    public virtual void CompleteAllGuide()
    {
        IsCompleteGuide = true;
    }

    bool IsCompleteGuide
    {
        get
        {
            return PlayerPrefs.GetInt("GAME_GUIDE") != 1;
        }
        set
        {
            PlayerPrefs.SetInt("GAME_GUIDE", value ? 1 : 0);
        }
    }

    public class GuideInfo
    {
        public string Dir;
        public System.Action CloseLogic;
        public System.Action ContinueLogic;


    }
}
