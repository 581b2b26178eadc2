using UnityEngine;
using UnityEngine.Events;

namespace PlayerHost
{
    /// <summary>
    /// Stands in for the animation event at the end of a clip: once the object's Animator has played State for half a
    /// second, End is called (a persistent call, so a copy of a prefab calls its own target).
    /// </summary>
    public class AnimationEnd : MonoBehaviour
    {
        public string State;
        public UnityEvent End = new UnityEvent();
        float time;

        void Update()
        {
            if (!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(State))
                time = 0f;
            else if (time >= 0f && (time += Time.deltaTime) >= 0.5f)
            {
                time = -1f;
                End.Invoke();
            }
        }

        /// <summary>The object's Animator (added if it has none), whose State clip ends by calling target's method.</summary>
        internal static Animator Add(GameObject go, string state, Component target, string method)
        {
            AnimationEnd end = go.AddComponent<AnimationEnd>();
            end.State = state;
            Scenes.On(end.End, target, method);
            return go.GetComponent<Animator>() ?? go.AddComponent<Animator>();
        }
    }
}
