/*
 * Pops the top panel when Escape (the Android back key) is pressed, except while the game start
 * guide is running.
 */
using UnityEngine;

public class UIPanelCanvas : MonoBehaviour
{
    void Update()
    {
        if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UIPanelManager.Instance.PopPanel();
        }
    }
}
