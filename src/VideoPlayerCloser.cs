using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class VideoPlayerCloser : MonoBehaviour
{
    public VideoClip videoClip;
    public VideoPlayer videoPlayer;
    bool started;
    void Awake()
    {
        videoPlayer = gameObject.GetComponent<VideoPlayer>();
        // Started in Awake so it plays before the first frame.
        videoPlayer.Play();
    }

    
    void Update()
    {
        // isPlaying is also false while the clip prepares, so the player waits until it has played.
        if (videoPlayer.isPlaying)
            started = true;
        if (started && !videoPlayer.isPlaying)
        {
            videoPlayer.enabled = false;
        }
    

    }




}
