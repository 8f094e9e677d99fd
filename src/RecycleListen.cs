/*
 * Swaps an Image's sprite while the pointer is over this object: Sprites[1] on enter and
 * Sprites[0] on exit. Sprites needs at least two entries, and Awake needs an Image on the same
 * GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;



public class RecycleListen : MonoBehaviour, IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler
{
    private GameObject mGameObject;

    private Image mImage;

    public Sprite[] Sprites;



    public void OnPointerEnter(PointerEventData eventData)
    {
        // Enter counts only when the raycast hit is this GameObject itself, not a child. Exit
        // always clears the state.
        if (eventData.pointerCurrentRaycast.gameObject == mGameObject)
        {
            IsEnter = true;
        }
    }


    public void OnPointerExit(PointerEventData eventData)
    {
        IsEnter = false;
    }

    private Color DefaultColor = new Color(200f / 255f, 200f / 255f, 200f / 255f);

    void Awake()
    {
        mGameObject = gameObject;
        mImage = GetComponent<Image>();
    }


    bool mIsEnter;
    bool IsEnter
    {
        get
        {
            return mIsEnter;
        }
        set
        {
            mIsEnter = value;
            mImage.SetImage(Sprites[mIsEnter ? 1 : 0]);
            return;

        }
    }


}
