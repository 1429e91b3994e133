/*
 * Shows the referenced confirmation panel whenever the application is paused, unless isQuitting is
 * true.
 */
using UnityEngine;

public class KeyExitGame : MonoBehaviour
{
    public GameObject confirmationPanel;

    private bool isQuitting = false;

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus && !isQuitting)
        {
            confirmationPanel.SetActive(true);
        }
    }
}
