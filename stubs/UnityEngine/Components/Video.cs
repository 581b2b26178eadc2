// Stand-in for Unity's UnityEngine.Video (engine runtime): VideoPlayer keeps its clip and play state; no video is decoded.
namespace UnityEngine.Video
{
    public sealed class VideoClip : Object
    {
        private VideoClip()
        {
        }

        public double length { get; internal set; }
    }

    /// <summary>A blank clip has no frames: Play reaches its end at once and raises loopPointReached.</summary>
    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        private bool playing;

        public event EventHandler loopPointReached;

        public VideoClip clip { get; set; }

        public bool isLooping { get; set; }

        public bool isPlaying
        {
            get { return playing; }
        }

        public void Play()
        {
            playing = true;
            if (clip == null || clip.length <= 0.0)
            {
                if (!isLooping)
                {
                    playing = false;
                }
                if (loopPointReached != null)
                {
                    loopPointReached(this);
                }
            }
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
