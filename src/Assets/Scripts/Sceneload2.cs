/*
 * Loads the scene at build index 0 when SimpleLoading is called.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class Sceneload2 : MonoBehaviour
{
    

    public void SimpleLoading()
    {
        SceneManager.LoadScene(0);
    }
}
