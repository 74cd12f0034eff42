/*
 * Loads the Nivel1 scene when this object's collider is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayButton : MonoBehaviour
{
    private void OnMouseDown()
    {
        SceneManager.LoadScene("Nivel1");
    }


}
