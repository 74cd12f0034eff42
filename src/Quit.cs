/*
 * Quits the application when this object's collider is clicked.
 */
using UnityEngine;

public class Quit : MonoBehaviour
{

    private void OnMouseDown()
    {
        Application.Quit();
    }
}
