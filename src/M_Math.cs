/*
 * Linear helpers on the line through (x1,y1) and (x2,y2) that solve for y at x3 or for x at y3.
 */
using UnityEngine;

/// <summary>
/// 非工具性质的Math的扩展
/// </summary>
public static class M_Math  {

    public static float GetY(float x1, float y1, float x2, float y2, float x3)
    {
        // Through (0,0) and (2,4), k is 2 and b is 0, so GetY at 3 gives 6. Equal x1 and x2 make k
        // infinite or NaN instead of throwing.
        float k = (y1 - y2) / (x1 - x2);
        float b = y1 - k * x1;
        return (k * x3 + b);
    }

    public static float GetX(float x1, float y1, float x2, float y2, float y3)
    {
        float k = (y1 - y2) / (x1 - x2);
        float b = y1 - k * x1;

        return (y3 - b) / k;
    }

    static int mNumber1 = 1234567;
    static int mNumber2 = 2000000;
}
