/*
 * Toggles a referenced panel's visibility and offers two exits: quitting the application or
 * loading the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ConfirmationPanel : MonoBehaviour
{
    public GameObject confirmationPanel;

    public void ShowConfirmationPanel()
    {
        confirmationPanel.SetActive(true);
    }

    public void HideConfirmationPanel()
    {
        confirmationPanel.SetActive(false);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void OnExitYes() {
        SceneManager.LoadScene(0);
    }
}
