/*
 * Sign-in panel that wires only its close button, which plays the click sound and pops the top
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class SignIn_Panel : MonoBehaviour
{
    [Header("关闭按钮")] public Button CloseBtn;

    void Start()
    {
        CloseBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            UIPanelManager.Instance.PopPanel();
        });
    }
}
