/*
 * One second after Start, renames each child of this transform to "Park" plus its zero-based index
 * and gives its GameBotanyBase a one-based slot ID, so child 0 becomes Park0 with slot 1.
 */
using System;
using UniRx;
using UnityEngine;

public class BoxsSetting : MonoBehaviour
{
  

    private Transform mBoxArea;

    void Start()
    {
        mBoxArea=this.transform;
        Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
        {
            SetChiName();
        }).AddTo(this);
       
    }

    /// <summary>
    ///设置子物体名字
    /// </summary>
    private void SetChiName()
    {
        for (int i = 0; i < mBoxArea.childCount; i++)
        {
            mBoxArea.GetChild(i).name = "Park"+i;
            // Every child must carry a GameBotanyBase, or GetComponent returns null here.
            mBoxArea.GetChild(i).GetComponent<GameBotanyBase>().SetParkID(i + 1);
        }
    }
}
