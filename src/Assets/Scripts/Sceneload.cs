/*
 * Loads the scene at build index 1 when SimpleLoading is called.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class Sceneload : MonoBehaviour
{
    

    public void SimpleLoading()
    {
        SceneManager.LoadScene(1);
    }
}
