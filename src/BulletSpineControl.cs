/*
 * Shows the sprite BulletInfoMgr returns for a plant id on the bullet's Icon image.
 */
using UnityEngine;
using UnityEngine.UI;


public class BulletSpineControl : MonoBehaviour
{
    public Image Icon;
    
    public void SetBulletIcon(int botanyid)
    {
        UIExtension.SetImage(Icon, BulletInfoMgr.Instance.GetBulletSprite(botanyid));
    }

}
