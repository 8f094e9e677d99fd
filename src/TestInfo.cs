using UnityEngine;
using UniRx;
using UnityEngine.UI;
using System;
public class TestInfo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Text mtext = transform.GetText();
        // Shows the remaining zombie count and updates whenever it changes.
        LevelEnmeyMgr.Instance.NeedBeDestroyEnemay.Subscribe(value =>
        {
            mtext.text = "剩余僵尸数量:" + value;
        }).AddTo(this);
    }
}
