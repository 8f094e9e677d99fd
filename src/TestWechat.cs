/*
 * Test screen for WechatInfo. Start initialises it and wires three buttons, each playing the click
 * sound, to log in, to push a coin conversion with arguments 100 and 10, or to log the withdraw
 * target. Update copies the user's avatar URL, name and converted coin count into texts every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestWechat : MonoBehaviour
{
    public Text Avatarurl;
    public Text Name;
    public Text Coin;
    public Button LoginBtn;
    public Button PushBtn;
    public Button WithdrawBtn;
    // Start is called before the first frame update
    void Start()
    {
        WechatInfo.InitWecaht();
        LoginBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            // Both callbacks are empty, so results reach the screen only through the values that
            // Update reads each frame.
            WechatInfo.Login((callback) => { });
        });
        PushBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            WechatInfo.PushConverCoin(100, 10, (callback) => { });
        });
        WithdrawBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            Debug.Log(WechatInfo.GetWithdrawTarget());
        });
    }

    // Update is called once per frame
    void Update()
    {
        Avatarurl.text = WechatInfo.UserUrl.Value;
        Name.text = WechatInfo.UserName.Value;
        Coin.text = WechatInfo.User_ConverCoin.Value.ToString();
    }
}
