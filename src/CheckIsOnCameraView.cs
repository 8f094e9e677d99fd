/*
 * Receives Unity's renderer visibility callbacks, whose handler bodies are empty.
 */
using UnityEngine;

public class CheckIsOnCameraView : MonoBehaviour {
    public void OnBecameVisible()
    {
    }
    public void OnBecameInvisible()
    {
    }
}
