/*
 * Tracks the effect transforms of each panel, turning them off while the panel is covered and on
 * again when it comes back on top. HidePanelEffect marks the panel as hidden, so effects added
 * later start inactive, and ShowPanelEffect clears that mark.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 面板特效管理：特效不在面板层级里，面板被遮挡时隐藏它的特效，回到最上层时再显示
/// </summary>
public class PanelEffectMgr
{
    private static PanelEffectMgr mInstance;
    public static PanelEffectMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new PanelEffectMgr();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Each panel's list is created on first use by GetEffects and is never removed.
    /// </summary>
    private Dictionary<PanelType, List<Transform>> mDic_panel_effects = new Dictionary<PanelType, List<Transform>>();
    /// <summary>
    /// AddEffectInfo checks this set, so an effect added late matches its panel's current state.
    /// </summary>
    private HashSet<PanelType> mHidePanels = new HashSet<PanelType>();

    /// <summary>
    /// An effect registered while its panel is covered is hidden at once.
    /// </summary>
    public void AddEffectInfo(PanelType panel, Transform effect)
    {
        if (effect == null)
        {
            return;
        }
        List<Transform> effects = GetEffects(panel);
        // Adding the same transform twice is ignored, so it appears once per panel.
        if (!effects.Contains(effect))
        {
            effects.Add(effect);
        }
        if (mHidePanels.Contains(panel))
        {
            effect.gameObject.SetActive(false);
        }
    }

    public void RemoveEffectInfo(PanelType panel, Transform effect)
    {
        // Removing an effect that was never added does nothing, though an empty list is still
        // created for the panel.
        GetEffects(panel).Remove(effect);
    }

    public void ShowPanelEffect(PanelType panel)
    {
        mHidePanels.Remove(panel);
        SetEffectsActive(panel, true);
    }

    public void HidePanelEffect(PanelType panel)
    {
        // HashSet.Add ignores repeats, so hiding twice needs only one ShowPanelEffect to undo.
        mHidePanels.Add(panel);
        SetEffectsActive(panel, false);
    }

    private void SetEffectsActive(PanelType panel, bool isActive)
    {
        List<Transform> effects = GetEffects(panel);
        // Effects destroyed elsewhere are dropped from the list.
        effects.RemoveAll(effect => effect == null);
        foreach (Transform effect in effects)
        {
            effect.gameObject.SetActive(isActive);
        }
    }

    private List<Transform> GetEffects(PanelType panel)
    {
        List<Transform> effects;
        if (!mDic_panel_effects.TryGetValue(panel, out effects))
        {
            effects = new List<Transform>();
            mDic_panel_effects.Add(panel, effects);
        }
        return effects;
    }
}
