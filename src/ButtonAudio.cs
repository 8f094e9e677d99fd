/*
 * Plays the button clip when the pointer enters this object, not when it is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonAudio : MonoBehaviour,IPointerEnterHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        AudioMgr.Instnace.PlayButton();
    }
}
