// Stand-in for the Spine runtime (namespaces Spine and Spine.Unity): keeps animation names, track queues and skins; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    /// <summary>One animation set or queued on a track.</summary>
    public class TrackEntry
    {
        internal TrackEntry(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackIndex = trackIndex;
            AnimationName = animationName;
            Loop = loop;
            Delay = delay;
        }

        internal int TrackIndex { get; private set; }
        internal string AnimationName { get; private set; }
        internal bool Loop { get; private set; }
        internal float Delay { get; private set; }
    }

    /// <summary>Per track: the animation playing and the ones queued after it.</summary>
    public class AnimationState
    {
        private readonly Dictionary<int, List<TrackEntry>> tracks = new Dictionary<int, List<TrackEntry>>();

        private List<TrackEntry> Track(int trackIndex)
        {
            List<TrackEntry> t;
            if (!tracks.TryGetValue(trackIndex, out t))
            {
                t = new List<TrackEntry>();
                tracks[trackIndex] = t;
            }
            return t;
        }

        /// <summary>Replaces what the track plays and drops its queue.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            List<TrackEntry> t = Track(trackIndex);
            t.Clear();
            TrackEntry e = new TrackEntry(trackIndex, animationName, loop, 0f);
            t.Add(e);
            return e;
        }

        /// <summary>Queues an animation after the track's last one (plays at once on an empty track).</summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry e = new TrackEntry(trackIndex, animationName, loop, delay);
            Track(trackIndex).Add(e);
            return e;
        }

        internal TrackEntry GetCurrent(int trackIndex)
        {
            List<TrackEntry> t;
            return tracks.TryGetValue(trackIndex, out t) && t.Count > 0 ? t[0] : null;
        }

        internal void ClearTracks()
        {
            tracks.Clear();
        }
    }

    public class Slot
    {
        internal Slot(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }

        /// <summary>Alpha of the slot's colour.</summary>
        public float A = 1f;
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public string initialSkinName = "";
        public bool loop;
        public float timeScale = 1f;
        /// <summary>Slot names the separator slots are looked up by (set in the prefab).</summary>
        public string[] separatorSlotNames = new string[0];
        [System.NonSerialized]
        public List<Spine.Slot> separatorSlots = new List<Spine.Slot>();

        private Spine.AnimationState state;
        private string skinName = "";

        public Spine.AnimationState AnimationState
        {
            get
            {
                if (state == null)
                    Initialize(false);
                return state;
            }
        }

        /// <summary>The animation on track 0; setting it starts that animation with the current loop flag.</summary>
        public string AnimationName
        {
            get
            {
                Spine.TrackEntry e = AnimationState.GetCurrent(0);
                return e == null ? null : e.AnimationName;
            }
            set
            {
                Spine.TrackEntry e = AnimationState.GetCurrent(0);
                if (e != null && e.AnimationName == value)
                    return;
                if (string.IsNullOrEmpty(value))
                    state.ClearTracks();
                else
                    state.SetAnimation(0, value, loop);
            }
        }

        internal string SkinName
        {
            get { return skinName; }
        }

        private void Awake()
        {
            Initialize(false);
        }

        /// <summary>Rebuilds the skeleton state: the initial skin is applied and the separator slots are looked up again.</summary>
        public void Initialize(bool overwrite)
        {
            if (state != null && !overwrite)
                return;
            state = new Spine.AnimationState();
            skinName = initialSkinName ?? "";
            separatorSlots.Clear();
            foreach (string slotName in separatorSlotNames)
                separatorSlots.Add(new Spine.Slot(slotName));
        }
    }
}
