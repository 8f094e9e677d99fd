/*
 * Sorts int and float lists in place: ascending bubble sorts, a descending one in BubbleSort_Over,
 * a selection sort, an insertion sort and a recursive quicksort with a first-element pivot. Each
 * sort rearranges the list it is given, and the bubble sorts return that same list. Most of them
 * log the list before and after through ListToString, which joins the values with a trailing
 * comma.
 */
using System.Collections.Generic;
using UnityEngine;

public class Quick
{

    public static List<int> BubbleSort(List<int> mList)
    {
        Debug.Log("排序前:" + ListToString(mList));
        // After pass i the largest i+1 values sit at the end, so the inner bound shrinks by i. An
        // empty or one-item list skips both loops.
        for (int i = 0; i < mList.Count - 1; i++)
        {
            for (int j = 0; j < (mList.Count - 1) - i; j++)
            {
                int mValue1 = mList[j];
                int mValue2 = mList[j + 1];

                if (mValue1 > mValue2)
                {
                    mList[j + 1] = mValue1;
                    mList[j] = mValue2;
                }
            }
        }
        Debug.Log("排序后:" + ListToString(mList));
        return mList;
    }
    /// <summary>
    /// 从大排到小
    /// </summary>

    public static List<int> BubbleSort_Over(List<int> mList)
    {
        Debug.Log("排序前:" + ListToString(mList));
        for (int i = 0; i < mList.Count - 1; i++)
        {
            for (int j = 0; j < (mList.Count - 1) - i; j++)
            {
                int mValue1 = mList[j];
                int mValue2 = mList[j + 1];

                // Swapping when the left value is smaller pushes the smallest value to the end,
                // which gives largest-first order.
                if (mValue1 < mValue2)
                {
                    mList[j + 1] = mValue1;
                    mList[j] = mValue2;
                }
            }
        }
        Debug.Log("排序后:" + ListToString(mList));
        return mList;
    }

    public static List<float> BubbleSort(List<float> mList)
    {
        Debug.Log("排序前:" + ListToString(mList));
        for (int i = 0; i < mList.Count - 1; i++)
        {
            for (int j = 0; j < (mList.Count - 1) - i; j++)
            {
                float mValue1 = mList[j];
                float mValue2 = mList[j + 1];

                if (mValue1 > mValue2)
                {
                    mList[j + 1] = mValue1;
                    mList[j] = mValue2;
                }
            }
        }
        // Unlike the int version, this one logs only the list before sorting.
        return mList;
    }

    /// <summary>
    /// 选择排序
    /// </summary>
    /// <param name="mList"></param>
    public static void SelectSort(List<int> mList)
    {
        if (mList == null || mList.Count < 2) return;
        Debug.Log(ListToString(mList));

        for (int i = 0; i < mList.Count - 1; i++)
        {
            //比较index作为最小值
            int minIndex = i;

            // Scans the unsorted tail for the smallest value. On ties the earlier index is kept,
            // because the comparison is strict.
            for (int j = i + 1; j < mList.Count; j++)
            {
                //如果当前位置的j的值比minIndex的值小,那么就把minIndex=j;也就是相互交换位置
                minIndex = mList[j] < mList[minIndex] ? j : minIndex;
            }

            //反复调换i 与 minIndex位置的元素
            int temp = mList[i];
            // The swap also runs when minIndex equals i, and then it leaves the list unchanged.
            mList[i] = mList[minIndex];
            mList[minIndex] = temp;
        }
        Debug.Log(ListToString(mList));



    }

    /// <summary>
    /// 插入排序
    /// </summary>
    /// <param name="mList"></param>
    public static void InsertionSort(List<int> mList)
    {
        if (mList == null || mList.Count < 2) return;
        Debug.Log(ListToString(mList));

        //外层循环是从1开始的,说明从第1开始默认已经有序了
        //后继的元素可能是乱序的,所以找到他的插入位置
        for (int i = 1; i < mList.Count; i++)
        {
            //新增元素的位置保持不变
            //通过新增的元素和之前的比较,找到新增元素应该插入的位置
            for (int j = i - 1; j >= 0; j--)
            {
                //如果之前的插入元素比新元素大,那么就最大的元素往后移动
                if (mList[j] >= mList[j + 1])
                {
                    //通过交换保证了值没有被覆盖
                    //注意每一次移动j都 - 1了
                    int temp = mList[j];
                    // The inner loop never stops early. Once the new value stops moving, the
                    // prefix is sorted, so any later swaps only touch equal neighbours. For
                    // [3,1,2], i=1 gives [1,3,2] and i=2 gives [1,2,3].
                    mList[j] = mList[j + 1];
                    mList[j + 1] = temp;
                }
            }
        }

        Debug.Log(ListToString(mList));
    }
    /// <summary>
    /// 快速排序
    /// </summary>
    /// <param name="arr"></param>
    public static void QuickSort(List<int> arr, int begin, int end)
    {
        // begin and end are inclusive, so a whole list is sorted with 0 and Count-1. An empty list
        // passes -1 as end and returns at once.
        if (begin >= end)
            return;

        int mid = QuickSort_Once(arr, begin, end);
        // The pivot at mid is already in its final place, so neither recursive call includes it.
        QuickSort(arr, begin, mid - 1);
        QuickSort(arr, mid + 1, end);
    }
    /// <summary>
    /// 返回比较后的枢纽
    /// 交换位置总结： 1.谁交换的值谁就要遍历;  2.A不大于B那个位置这个位置就不动
    /// 为什么end先比但是begin先开始交换? 因为begin不动
    /// </summary>
    /// <param name="arr"></param>
    /// <param name="begin"></param>
    /// <param name="end"></param>
    /// <returns></returns>
    static int QuickSort_Once(List<int> arr, int begin, int end)
    {
        //枢纽是第一个,并且枢纽不需要参与比较,但是需要设为空保证另一端一个最小的值可以直接赋值到这一端
        int vot = arr[begin];
        // head and index move toward each other, and each assignment fills the slot the previous
        // move left open, starting with the pivot's slot.
        int head = begin;
        int index = end;
        while (head < index)
        {
            while (arr[index] >= vot && head < index)
            {
                //小于枢纽的往前排因此右边需要丢值;
                index--;
                continue;
            }
            //出来的时候说明右边,这个位置可以接受小于枢纽了
            arr[head] = arr[index];
            while (arr[head] <= vot && head < index)
            {
                //大于枢纽
                head++;
                continue;
            }
            arr[index] = arr[head];
        }

        // For [3,5,1] the moves give [1,5,5]; then the pivot fills slot 1, giving [1,3,5], and 1
        // is returned.
        arr[head] = vot;
        return head;
    }


    static string ListToString(List<int> mList)
    {
        string str = "";
        for (int i = 0; i < mList.Count; i++)
        {
            str += mList[i] + ",";
        }
        return str;
    }

    static string ListToString(List<float> mList)
    {
        string str = "";
        for (int i = 0; i < mList.Count; i++)
        {
            str += mList[i] + ",";
        }
        return str;
    }

}
