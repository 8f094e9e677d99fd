using UniRx;
using UnityEngine;

/// <summary>
/// Listens to the game's run state: GameStatue_RunForward turns false when the app goes to the
/// background and true again when it comes back to the foreground.
/// </summary>
public class ListenGameRunState : MonoBehaviour
{
    public static ReactiveProperty<bool> GameStatue_RunForward = new ReactiveProperty<bool>(true);

    /// <summary>
    /// Creates the listener object, which DontDestroyOnLoad keeps across scene loads.
    /// </summary>
    public static void AutoInit()
    {
        GameObject obj = new GameObject("ListenGameRunState");
        obj.AddComponent<ListenGameRunState>();
        DontDestroyOnLoad(obj);
    }

    void OnApplicationPause(bool pause)
    {
        GameStatue_RunForward.Value = !pause;
    }
}
