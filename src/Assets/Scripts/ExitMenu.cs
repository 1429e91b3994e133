/*
 * Exposes one public method that quits the running application.
 */
using UnityEngine;

public class ExitMenu : MonoBehaviour
{
    public void ExitGame()
    {
        Application.Quit();
    }
}
