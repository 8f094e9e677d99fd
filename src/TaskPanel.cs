/*
 * Fetches the RedTask_Panel on its GameObject during MAwake and refreshes that panel's data on
 * enter and again on resume, so progress made while this panel was covered shows on return.
 */
using UnityEngine;

public class TaskPanel : BasePanel
{
    RedTask_Panel mRedTask;

    protected override void MAwake()
    {
        base.MAwake();
        mRedTask = GetComponent<RedTask_Panel>();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        mRedTask.UpdateUIData();
    }

    public override void OnPause()
    {
        base.OnPause();
    }

    public override void OnSume()
    {
        base.OnSume();
        mRedTask.UpdateUIData();
    }

    public override void OnExit()
    {
        base.OnExit();
    }
}
