/*
 * Forwards enter, pause, resume and exit to BasePanel unchanged and adds no behavior.
 */
using UnityEngine;

public class TipPanel : BasePanel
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
