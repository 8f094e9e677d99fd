/*
 * Base for popup windows. Start hooks the close button to the virtual ClosebtnLogic, which only
 * plays the click sound unless a subclass overrides it, and UpdateUI is a hook for subclasses.
 */
using UnityEngine;
using UnityEngine.UI;
public class WindowsUnlockBase:MonoBehaviour
{
     public enum Windows_Callback
     {
          Close,
          GetBtn
     }

     [Header("标识信息")]
     public Text TittleInfoText;
     [Header("关闭按钮")]
     public  Button Closebtn;

     public virtual void Start()
     {
       Closebtn.onClick.AddListener(ClosebtnLogic);
     }


     public void SetPanelInfo(string mtittlInfo)
     {
          
     }

     public virtual void UpdateUI()
     {      
          
     }

     public virtual void ClosebtnLogic()
     {
          AudioMgr.Instnace.PlayButton();
     }
}
