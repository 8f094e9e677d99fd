/*
 * MIsComplete can be read by anyone but set only by subclasses, which refresh it in
 * UpdateConditionData.
 */
using UnityEngine;

public class Withdraw_Condition_base : MonoBehaviour
{
    public bool MIsComplete { get; protected set; }
    public virtual void UpdateConditionData() { }
}
