/*
 * Exercises UniRx timers. Every frame, Update schedules 100 timers that each increment mIndex
 * after 0.1 seconds and are disposed with this component. It also schedules one one-second timer
 * that is not tied to the component.
 */
using UnityEngine;
using UniRx;
using System;

public class TestUnrix : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {


    }

    public static ReactiveProperty<int> mInt = new ReactiveProperty<int>();
    // Update is called once per frame
    public void Update()
    {
        for (int i = 0; i < 100; i++)
        {
            Observable.Timer(System.TimeSpan.FromSeconds(mtime)).Subscribe(_ => { mIndex++; }).AddTo(this);

        }

        Observable.Timer(System.TimeSpan.FromSeconds(1f)).Subscribe(_ => { });

        mInt.Value = 1;

    }

    private float mtime = 0.1f;

    int mIndex;
}
