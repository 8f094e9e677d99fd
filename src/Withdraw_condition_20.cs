/*
 * Overrides UpdateConditionData only to call the empty base, so this condition never sets
 * MIsComplete itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;
public class Withdraw_condition_20 : Withdraw_Condition_base
{
    public override void UpdateConditionData()
    {
        base.UpdateConditionData();
    }
}
