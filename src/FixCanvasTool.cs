/*
 * Picks the CanvasScaler match mode on Awake by comparing the reference aspect ratio with the
 * screen's, and converts world positions into canvas units using that same mode. FixResolution has
 * to run before GetFixed is used, because GetFixed reads matchWidthOrHeight to choose between
 * width and height scaling.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasScaler))]
public class FixCanvasTool : MonoBehaviour
{
    private void Awake()
    {
        FixResolution();
    }
    public void FixResolution()
    {
        CanvasScaler mCanvasScaler = GetComponent<CanvasScaler>();

        float wh = mCanvasScaler.referenceResolution.x * 1.0f / mCanvasScaler.referenceResolution.y;
        // Screen.width and Screen.height are ints, so multiplying by 1.0f keeps the division from
        // truncating to an integer.
        float screenWh = Screen.width * 1.0f / Screen.height;

        // A 1080x1920 reference gives 0.5625. On a 1080x2340 screen (0.4615) the reference is
        // wider, so width is matched (0). On a 1536x2048 screen (0.75) height is matched (1).
        if(wh > screenWh)
        {
            mCanvasScaler.matchWidthOrHeight = 0;
        }
        else
        {
            mCanvasScaler.matchWidthOrHeight = 1;
        }
    }
    //当前World坐标系转换为相机有UI坐标
    public Vector2 WorldPosToUIPos(Vector3 worldPos, Canvas canvas)
    {
        // Viewport coordinates run from 0 to 1 across the main camera's view, so the range check
        // below keeps only points inside it.
        Vector3 pos = Camera.main.WorldToViewportPoint(worldPos);

        if (pos.x >= 0 && pos.x <= 1 && pos.y >= 0 && pos.y <= 1)
        {
            float _y = pos.y * Screen.height;

            return new Vector2(
                (pos.x * Screen.width).GetFixed(canvas),
                _y.GetFixed(canvas));
        }
        else
        {
            // (-1,-1) marks an off-screen point, so callers must check for it before placing UI.
            return -Vector2.one;
        }
    }
}

public static class FixCanvasToolExtension
{
    /// <summary>
    /// Scales a screen-pixel length into reference units along the matched axis: with a 1080
    /// reference width on a 720-pixel-wide screen, 360 pixels becomes 540. Any match value other
    /// than exactly 0 takes the height branch.
    /// </summary>
    public static float GetFixed(this float value, Canvas canvas)
    {
        CanvasScaler mCanvasScaler = canvas.GetComponent<CanvasScaler>();
        if (mCanvasScaler.matchWidthOrHeight == 0)
        {
            return value * mCanvasScaler.referenceResolution.x / Screen.width;
        }
        else
        {
            return value * mCanvasScaler.referenceResolution.y / Screen.height;
        }
    }
}
