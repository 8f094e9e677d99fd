/*
 * Overrides each state hook of BotanyStateContarlBase only to call the base version, so every hook
 * still does nothing.
 */
using UnityEngine;

public class BotanyStateContral : BotanyStateContarlBase
{
    public override void State_Holding()
    {
        base.State_Holding();
    }

    public override void State_Attack()
    {
        base.State_Attack();
    }

    public override void State_Draging()
    {
        base.State_Draging();
    }

    public override void State_Merge()
    {
        base.State_Merge();
    }
}
