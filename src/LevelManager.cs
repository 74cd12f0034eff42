/*
 * Loads whatever scene name is set in loadName when startGame is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public string loadName;
    public void startGame()
    {
        SceneManager.LoadScene(loadName);
    }
}
