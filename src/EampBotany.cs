/*
 * Drives the floating copy of a plant shown while a slot is dragged. It subscribes to
 * GameBotanyContral's selected slot to set the shown plant ID and icons. While a slot is selected,
 * it also moves OneTrans under each mouse position. CleanInfo resets the ID, puts OneTrans back at
 * its start position and clears the selection, and the subscription then calls SetInfo(0).
 * Instance is set in Awake so that other scripts can reach the single scene copy.
 */
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class EampBotany : MonoBehaviour
{
    public static EampBotany Instance;


    public Trans OneTrans;
    public Trans TwoTrans;

    private float MoveTime=0.3f;

    private Vector3 mStartPos;

    private int mEampBotanyID;

    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The start position is captured before any drag, so Returen and CleanInfo have a home
        // point to compare with and to restore.
        mStartPos = this.transform.position;
        GameBotanyContral.Instance.ChangeBotanyBase.Subscribe(value =>
        {
            if (value == null)
            {
                SetInfo(0);
                return;
            }
            SetInfo(value.BotanyID);

        }).AddTo(this);
        GameBotanyContral.Instance.MousePos.Where(_=>GameBotanyContral.Instance.ChangeBotanyBase.Value!=null).Subscribe(value =>
        {
            SetDraggedPosition(value, OneTrans.mTrans.GetComponent<RectTransform>());
        }).AddTo(this);
    }


    public void SetDraggedPosition(Vector2 pos,RectTransform rectTransform)
    {
        // Projects the screen point onto the rect's plane through the main camera; if the ray
        // misses the plane, the rect keeps its old position.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rectTransform, pos, Camera.main, out var globalMousePos))
        {
            rectTransform.position = globalMousePos;
        }
    }
    


    public void SetInfo(int mbotanyID)
    {
        mEampBotanyID = mbotanyID;
        UpdateUI();
    }

    public void FollowMouth(Vector2 pos)
    {
        if (mEampBotanyID==0)
        {
            return;
        }
        OneTrans.mTrans.position = pos;
    }

    public void Returen()
    {
        // A distance under 0.1 units counts as never moved, so nothing is cleared.
        if (Vector3.Distance(mStartPos, OneTrans.mTrans.position) < 0.1f)
        {
            return;
        }
        CleanInfo();
        
    }

    public void CleanInfo()
    {
        mEampBotanyID = 0;
        OneTrans.mTrans.position = mStartPos;
        GameBotanyContral.Instance.ChangeBotanyBase.Value = null;
    }

    public void UpdateUI()
    {
        // ID 0 means no plant is held; the icons then keep whatever sprite they last had.
        if (mEampBotanyID!=0)
        {
           
            UIExtension.SetImage(OneTrans.Icon, MainGameMgr.Instance.mMainGame.GetSprite_botanyAttack(mEampBotanyID));
            UIExtension.SetImage(TwoTrans.Icon, MainGameMgr.Instance.mMainGame.GetSprite_botanyAttack(mEampBotanyID));
        }
    }

    [System.Serializable]
    public class Trans
    {
        public Transform mTrans;
        public Image Icon;
        public Text Info;

    }


}
