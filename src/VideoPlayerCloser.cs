using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class VideoPlayerCloser : MonoBehaviour
{
    public VideoClip videoClip;
    public VideoPlayer videoPlayer;
    void Awake()
    {
        videoPlayer = gameObject.GetComponent<VideoPlayer>();
        // Started in Awake so it plays before the first frame.
        videoPlayer.Play();
    }

    
    void Update()
    {
        // isPlaying is also false before playback has started, so the player may be disabled
        // before the clip runs.
        if (!videoPlayer.isPlaying)
        {
            videoPlayer.enabled = false;
        }
    

    }




}
