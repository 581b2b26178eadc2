// Stand-in for the events of Unity animation clips (a clip's keyed calls to its object's methods): the clips are missing art, so the host gives each clip's events and times.
using System.Collections.Generic;
using UnityEngine;

namespace PlayerHost.Prefabs
{
    /// <summary>
    /// The events of an Animator clip (the animation-event stand-in): while the object's Animator plays State (any state
    /// when State is empty) at a speed other than 0, the clip's time runs and each event fires once its time is reached;
    /// entering State again plays the clip again from its start.
    /// </summary>
    public sealed class ClipEvents : MonoBehaviour
    {
        public string State = "";
        // The animator bool (if any) the transition into the clip's state also needs, e.g. a close clip played with "Back" on.
        public string Bool = "";
        public List<float> Times = new List<float>();
        public List<UnityEngine.Events.UnityEvent> Events = new List<UnityEngine.Events.UnityEvent>();
        float played;
        int fired;

        /// <summary>Adds the clip's events to go: (time, target, method), in the order of their times.</summary>
        public static ClipEvents Add(GameObject go, string state, params (float time, Component target, string method)[] events)
        {
            ClipEvents clip = go.AddComponent<ClipEvents>();
            clip.State = state;
            foreach (var e in events)
            {
                clip.Times.Add(e.time);
                clip.Events.Add(new UnityEngine.Events.UnityEvent());
                Scenes.On(clip.Events[clip.Events.Count - 1], e.target, e.method);
            }
            return clip;
        }

        /// <summary>The object's Animator (added if it has none), whose State clip ends by calling target's method.</summary>
        public static Animator End(GameObject go, string state, Component target, string method)
        {
            Add(go, state, (0.5f, target, method));
            return go.GetComponent<Animator>() ?? go.AddComponent<Animator>();
        }

        void Update()
        {
            Animator animator = GetComponent<Animator>();
            if (animator != null && animator.speed == 0f)
                return;
            if (State != "" && !animator.GetCurrentAnimatorStateInfo(0).IsName(State) || Bool != "" && !animator.GetBool(Bool))
            {
                played = 0f;
                fired = 0;
                return;
            }
            played += Time.deltaTime;
            while (fired < Times.Count && played >= Times[fired])
                Events[fired++].Invoke();
        }
    }
}
