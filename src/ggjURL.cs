/*
 * Grows this object to 0.8 scale under the mouse, returns it to 0.7 on exit, and opens a web page
 * on click.
 */
using UnityEngine;

public class ggjURL : MonoBehaviour
{
    private void OnMouseEnter()
    {
        transform.localScale = new Vector3(0.8f, 0.8f, 0);
    }

    private void OnMouseExit()
    {
        transform.localScale = new Vector3(0.7f, 0.7f, 0);
    }

    private void OnMouseDown()
    {
        Application.OpenURL("https://globalgamejam.org/");
    }
}
