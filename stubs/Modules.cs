// Stand-in for Unity's scene, UI and video modules (UnityEngine.SceneManagement, UnityEngine.UI,
// UnityEngine.Video): only what the game's scripts call. Nothing is drawn or decoded.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>
    /// Makes the name the active scene; the host reads it and builds that scene's objects.
    /// </summary>
    public class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            active.name = sceneName;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic
    {
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length;
    }

    /// <summary>
    /// Plays on Awake unless told otherwise; Play prepares the clip first, so isPlaying turns true
    /// at the end of that frame. Time advances each frame and playback stops once the clip's length
    /// has passed.
    /// </summary>
    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        public bool playOnAwake = true;
        public double time;
        public bool isPlaying { get; private set; }
        bool preparing;

        public void Play()
        {
            preparing = true;
        }

        internal override void Wake()
        {
            if (playOnAwake)
                Play();
        }

        internal override void Tick()
        {
            if (preparing)
            {
                preparing = false;
                isPlaying = true;
            }
            if (!isPlaying)
                return;
            time += Time.deltaTime;
            if (time >= clip.length)
                isPlaying = false;
        }
    }
}
