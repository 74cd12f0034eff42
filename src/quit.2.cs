using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.UI;

public class quit : MonoBehaviour
{
    public VideoPlayer vid;
    // Update is called once per frame

    void Update()
    {

        // isPlaying is also false before the video starts, so the menu may load at once if
        // playback has not begun.
        if(!vid.isPlaying)
        {
            SceneManager.LoadScene("MainMenu");
        }

    }
}
