// Stand-in for Unity's UnityEngine animation (engine runtime): Animator keeps its parameters and the state last played, Animation its clips; no curves are sampled.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public sealed class AnimationEvent
    {
        public string stringParameter { get; set; } = "";

        public float floatParameter { get; set; }

        public int intParameter { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        private AnimationEvent[] clipEvents = new AnimationEvent[0];

        public AnimationClip()
        {
        }

        public float length { get; set; }

        /// <summary>A copy of the clip's events, as in Unity.</summary>
        public AnimationEvent[] events
        {
            get { return (AnimationEvent[])clipEvents.Clone(); }
            set { clipEvents = value != null ? (AnimationEvent[])value.Clone() : new AnimationEvent[0]; }
        }
    }

    public class RuntimeAnimatorController : Object
    {
        protected RuntimeAnimatorController()
        {
        }

        // The value a bool parameter starts at, before the Animator sets it.
        internal virtual bool DefaultBool(string name)
        {
            return false;
        }
    }

    public enum AnimatorControllerParameterType
    {
        Bool = 4
    }

    public class AnimatorControllerParameter
    {
        public string name = "";
        public AnimatorControllerParameterType type;
        public bool defaultBool;
    }

    public struct AnimatorStateInfo
    {
        private readonly string stateName;

        internal AnimatorStateInfo(string stateName, float normalizedTime, float length, float speed)
        {
            this.stateName = stateName ?? "";
            this.normalizedTime = normalizedTime;
            this.length = length;
            this.speed = speed;
        }

        public float normalizedTime { get; }

        public float length { get; }

        public float speed { get; }

        public bool IsName(string name)
        {
            return name != null && (name == stateName || name.EndsWith("." + stateName, StringComparison.Ordinal) && stateName.Length > 0);
        }
    }

    public struct AnimatorClipInfo
    {
        internal AnimatorClipInfo(AnimationClip clip)
        {
            this.clip = clip;
        }

        public AnimationClip clip { get; }

        public float weight
        {
            // The weight is always 1 here because this stub keeps a single clip. Unity reports the
            // blend weight, which falls below 1 while a transition mixes states.
            get { return 1f; }
        }
    }

    /// <summary>Keeps parameters, triggers and, per layer, the state last played with its clip.</summary>
    public sealed class Animator : Behaviour
    {
        private sealed class LayerState
        {
            public string name = "";
            public float normalizedTime;
            public AnimationClip clip;
        }

        [NonSerialized]
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized]
        private readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        [NonSerialized]
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        [NonSerialized]
        private readonly HashSet<string> triggers = new HashSet<string>();
        [NonSerialized]
        private readonly Dictionary<int, LayerState> layers = new Dictionary<int, LayerState>();

        public float speed { get; set; } = 1f;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetBool(string name, bool value)
        {
            // Any name is stored here, whether or not the controller declares it. Unity logs a
            // warning for a parameter the controller lacks and stores nothing.
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            if (bools.TryGetValue(name, out value))
                return value;
            return runtimeAnimatorController != null && runtimeAnimatorController.DefaultBool(name);
        }

        public void SetInteger(string name, int value)
        {
            ints[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            return floats.TryGetValue(name, out value) ? value : 0f;
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            triggers.Remove(name);
        }

        private LayerState Layer(int layer)
        {
            if (layer < 0)
            {
                // Every negative layer, including the -1 that the short Play overloads pass, means
                // layer 0 in this stub. In Unity, -1 plays the first state of that name found on
                // any layer.
                layer = 0;
            }
            LayerState state;
            if (!layers.TryGetValue(layer, out state))
            {
                state = new LayerState();
                layers[layer] = state;
            }
            return state;
        }

        public void Play(string stateName)
        {
            Play(stateName, -1, float.NegativeInfinity);
        }

        public void Play(string stateName, int layer)
        {
            Play(stateName, layer, float.NegativeInfinity);
        }

        /// <summary>Enters the state; a normalizedTime of -infinity keeps the time of the state already playing, else starts at 0.</summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            LayerState state = Layer(layer);
            bool same = state.name == stateName;
            if (!same)
            {
                state.name = stateName ?? "";
                state.clip = null;
            }
            if (!float.IsNegativeInfinity(normalizedTime))
            {
                state.normalizedTime = normalizedTime;
            }
            else if (!same)
            {
                state.normalizedTime = 0f;
            }
        }

        /// <summary>By hash: 0 restarts the state playing; any other hash names a state by its number.</summary>
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            LayerState state = Layer(layer);
            if (stateNameHash == 0)
            {
                state.normalizedTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
                return;
            }
            // The state is stored under the name # followed by the hash, so a later IsName with
            // the real state name is false in this stub. Unity matches the hash against the
            // state's own name.
            Play("#" + stateNameHash, layer, normalizedTime);
        }

        public void CrossFade(string stateName, float normalizedTransitionDuration)
        {
            // The transition duration is ignored and the state is entered at once. Unity blends
            // from the old state over that duration.
            Play(stateName, -1, float.NegativeInfinity);
        }

        /// <summary>Back to the default state with parameters cleared, as after the object's first enable.</summary>
        public void Rebind()
        {
            bools.Clear();
            ints.Clear();
            floats.Clear();
            triggers.Clear();
            layers.Clear();
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            LayerState state = Layer(layerIndex);
            // normalizedTime stays at whatever Play last set, because nothing advances it, and
            // length is 0, the length of a blank clip. In Unity the time grows as the state plays,
            // and length is the clip's real length.
            return new AnimatorStateInfo(state.name, state.normalizedTime, ClipOf(state).length, speed);
        }

        /// <summary>The clip of the current state: the controller's clips are missing art, so it is a blank clip.</summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return new[] { new AnimatorClipInfo(ClipOf(Layer(layerIndex))) };
        }

        private static AnimationClip ClipOf(LayerState state)
        {
            if (state.clip == null)
            {
                state.clip = new AnimationClip();
                state.clip.name = state.name;
            }
            return state.clip;
        }
    }

    /// <summary>One clip of a legacy Animation, with its playback speed.</summary>
    [Serializable]
    public class AnimationState
    {
        public string name { get; set; } = "";

        public AnimationClip clip { get; set; }

        public float speed { get; set; } = 1f;
    }

    /// <summary>The legacy Animation component: keeps its clips by name (as states) and the one last played.</summary>
    public sealed class Animation : Behaviour, IEnumerable
    {
        private List<AnimationState> states = new List<AnimationState>();

        [NonSerialized]
        private string playing;

        public AnimationClip clip { get; set; }

        public bool isPlaying
        {
            // This stays true until Stop, even for a clip that does not loop. In Unity it turns
            // false once a clip plays to its end.
            get { return playing != null; }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null)
            {
                return;
            }
            AnimationState state = Find(newName);
            if (state == null)
            {
                state = new AnimationState();
                state.name = newName;
                states.Add(state);
            }
            state.clip = clip;
            if (this.clip == null)
            {
                this.clip = clip;
            }
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState state = Find(name);
            return state != null ? state.clip : null;
        }

        public bool Play()
        {
            if (clip == null)
            {
                return false;
            }
            playing = clip.name;
            return true;
        }

        public bool Play(string animation)
        {
            if (Find(animation) == null)
            {
                return false;
            }
            playing = animation;
            return true;
        }

        public void Stop()
        {
            playing = null;
        }

        public IEnumerator GetEnumerator()
        {
            return states.ToArray().GetEnumerator();
        }

        private AnimationState Find(string name)
        {
            foreach (AnimationState state in states)
            {
                if (state.name == name)
                {
                    return state;
                }
            }
            return null;
        }
    }
}

namespace UnityEditor.Animations
{
    // Stand-in for Unity's editor API that an animator controller asset is built with: the host (player/) builds them.
    public class AnimatorController : UnityEngine.RuntimeAnimatorController
    {
        private readonly System.Collections.Generic.List<UnityEngine.AnimatorControllerParameter> parameters = new System.Collections.Generic.List<UnityEngine.AnimatorControllerParameter>();

        public void AddParameter(UnityEngine.AnimatorControllerParameter parameter)
        {
            parameters.Add(parameter);
        }

        internal override bool DefaultBool(string name)
        {
            UnityEngine.AnimatorControllerParameter p = parameters.Find(x => x.name == name && x.type == UnityEngine.AnimatorControllerParameterType.Bool);
            return p != null && p.defaultBool;
        }
    }
}
