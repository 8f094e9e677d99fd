/*
 * Fills the avatar once at start and keeps the red volume text matched to GameData's value for
 * this object's lifetime. Each field is optional and skipped when unassigned.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class PayerInfoBtn : MonoBehaviour
{
    [Header("头像Image")]
    public Image AvatarImage;
    [Header("红包卷")]
    public Text RedVolumeText;

    private void Start()
    {
        if (AvatarImage != null)
        {
            var info = new Data_PlayerInfo();
            info.SetAvatarInfo(AvatarImage);
        }

        if (RedVolumeText != null)
        {
            GameData.Instance.GameRedVolume.Subscribe(value =>
            {
                RedVolumeText.text = value.ToString();

            }).AddTo(this);
        }
    }
}
