/*
 * Quits the application on any frame the Escape key is held.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKey("escape"))
        {
            Application.Quit();
        }
    }
}
