/*
 * Plays named clips through AudioController from one shared instance that is created on first use.
 * It also ties the Music and Sound category volumes to GameData's two on/off values. The
 * constructor sets up those subscriptions and starts the "bgm" track, so the first read of
 * Instnace, from any caller, also starts background music.
 */
using LitJson;
using System.Numerics;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class AudioMgr
{
    private static AudioMgr mInstance;
    public static AudioMgr Instnace
    {
        get
        {
            // The constructor runs here, on first access, so GameData.Instance must already be
            // usable at that moment.
            if (mInstance == null)
            {
                mInstance = new AudioMgr();
            }
            return mInstance;
        }
    }
    public void Init()
    {

    }
    public AudioMgr()
    {
        GameData.Instance.GameMusicValue.Subscribe(value =>
        {
            AudioController.SetCategoryVolume("Music", value ? 1 : 0);
        });
        GameData.Instance.GameSoundValue.Subscribe(value =>
        {
            AudioController.SetCategoryVolume("Sound", value ? 1 : 0);
        });
        Playbgm();
    }

    public void Playbgm()
    {
        AudioController.Play("bgm");
    }

    public void PlayButton()
    {
        AudioController.Play("button");
    }

    public void PlayMergeSound()
    {
        AudioController.Play("get_fragments");
    }
    public void PlayRewardSound()
    {
        AudioController.Play("reward");
    }
    public void PlayerLotteryingBgm(bool isPlay)
    {
        if (isPlay)
        {
            AudioController.Play("LotteryingBgm");
        }
        else
        {
            AudioController.Stop("LotteryingBgm");
        }
    }
    public void PlayerLottery()
    {
        AudioController.Play("Lottery");
    }
}
