/*
 * Base for guide panels. If ContinueBtn is assigned, MAwake wires its click to the virtual
 * ContinueLogic, which does nothing unless a subclass overrides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuidePanelBase : BasePanel
{
    [Header("继续按钮")]
    public Transform ContinueBtn;

    protected override void MAwake()
    {
        base.MAwake();
        if (ContinueBtn != null)
        {
            ContinueBtn.GetButton().onClick.AddListener(() =>
            {
                ContinueLogic();
            });
        }
    }

    protected virtual void ContinueLogic()
    {
    }
}
