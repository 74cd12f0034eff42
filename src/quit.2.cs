using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.UI;

public class quit : MonoBehaviour
{
    public VideoPlayer vid;
    bool started;
    // Update is called once per frame

    void Update()
    {

        // isPlaying is also false while the video prepares, so the menu waits until it has played.
        if(vid.isPlaying)
            started = true;
        if(started && !vid.isPlaying)
        {
            SceneManager.LoadScene("MainMenu");
        }

    }
}
