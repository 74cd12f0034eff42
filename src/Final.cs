/*
 * Loads the End scene as soon as any collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Final : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        SceneManager.LoadScene("End");

    }
}
