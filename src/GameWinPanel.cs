/*
 * Panel whose four lifecycle overrides only call the base versions and add no behaviour.
 */
using UnityEngine;

/// <summary>
/// 游戏通关Panel脚本(Home关卡ExtendPanel)
/// </summary>
public class GameWinPanel : BasePanel
{
    public override void OnEnter()
    {
        base.OnEnter();
    }

    public override void OnPause()
    {
        base.OnPause();
    }

    public override void OnSume()
    {
        base.OnSume();
    }

    public override void OnExit()
    {
        base.OnExit();
    }
}
