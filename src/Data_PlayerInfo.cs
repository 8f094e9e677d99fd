/*
 * Holds the player's avatar in a reactive sprite and pushes it to UI images. The constructor takes
 * the WeChat avatar when logged in, and otherwise takes the random-avatar path. Later WeChat
 * avatar changes are copied over only while logged in.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家当前游戏角色信息
/// </summary>
public class Data_PlayerInfo : IData_PayerInfo
{
    ReactiveProperty<Sprite> mSprite = new ReactiveProperty<Sprite>();

    public Data_PlayerInfo()
    {
        Init();
    }

    public void SetAvatarInfo(Image mImage)
    {
        // Each call adds a subscription that keeps its Image updated with the avatar until the
        // Image is destroyed.
        mSprite.Subscribe(value=> 
        {
            mImage.sprite = value;
            mImage.SetNativeSize();
        }).AddTo(mImage);
    }

    void Init()
    {
        if (IsLoginWechat)
        {
            mSprite.Value = GetWechatAvatar();
        }
        else
        {
            mSprite.Value = GetGameRandomAvatar();
        }
        WechatInfo.UserUrl_sprite.Subscribe(value=>
        {
            if (IsLoginWechat)
            {
                mSprite.Value = value;
            }
        });
    }


    public bool IsLoginWechat
    {
        get { return WechatInfo.mWexinIsLogin.Value; }
    }

    public Sprite GetGameRandomAvatar()
    {
        // A negative stored id is raised to 0, and no sprite is returned.
        if (GameDataCall.Instance.LocalDataCall.RandomAvatarID < 0)
        {
            GameDataCall.Instance.LocalDataCall.RandomAvatarID = 0;
        }
        return null;
    }
    public Sprite GetWechatAvatar()
    {
        return WechatInfo.UserUrl_sprite.Value;
    }
}
