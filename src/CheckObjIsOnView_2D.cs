/*
 * Once a second, checks whether any world corner of this object's RectTransform lies inside the
 * main camera's clip volume. The object is added to OnCameraObjMgr when it is in view and active,
 * and removed in every other case. The corner array is reused on each check, and the timer
 * subscription lives only as long as this component.
 */
using System;
using UniRx;
using UnityEngine;

public class CheckObjIsOnView_2D : MonoBehaviour
{
    /// <summary>
    /// GetWorldCorners fills four entries, so this array must keep a length of at least 4.
    /// </summary>
    private Vector3[] corners = new Vector3[4];
    
    // Start is called before the first frame update
    void Start()
    {
        // AddTo(this) disposes the interval when this component's GameObject is destroyed.
        Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(_ =>
        {
            Check();
        }).AddTo(this);
    }

    void Check()
    {
        this.gameObject.GetComponent<RectTransform>().GetWorldCorners(corners);


        if (IsVisible(Camera.main, corners))
        {
            // An inactive object is removed even when its corners are in view.
            if (this.gameObject.activeSelf)
            {
                OnCameraObjMgr.AddObj(this.gameObject);
            }
            else
            {
                OnCameraObjMgr.RemoveObj(this.gameObject);
            }
        }
        else
        {
            OnCameraObjMgr.RemoveObj(this.gameObject);
        }
    }


    //检测物体是否在摄像机视野内
    bool IsVisible(Camera camera, Vector3[] worldPositions)
    {
        //摄像机的视口矩阵
        Matrix4x4 mat = camera.cullingMatrix;
        // One corner inside the volume is enough to return true; only the four corners are tested.
        foreach (Vector3 position in worldPositions)
        {
            Vector4 worldPos = position;
            // Setting w to 1 makes the multiply treat the vector as a point, so the matrix's
            // translation applies.
            worldPos.w = 1;
            Vector4 point_local = mat * worldPos;
            // In clip space a point is inside when x, y and z each lie strictly between -w and w;
            // for example, w = 5 with x = 3, y = -2 and z = 4 passes.
            if (point_local.w > point_local.x && -point_local.w < point_local.x &&
                point_local.w > point_local.y && -point_local.w < point_local.y &&
                point_local.w > point_local.z && -point_local.w < point_local.z)
            {
                return true;
            }
        }

        return false;
    }
}
