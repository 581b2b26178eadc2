// Stand-in for Unity's UnityEngine.Events (engine runtime): UnityEvent and UnityAction; listeners added in code run on
// Invoke, after the persistent calls a scene or prefab holds (target and method name, as the inspector keeps them).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    // A persistent call: Instantiate points the target at the copy's own object.
    [Serializable]
    internal sealed class PersistentCall
    {
        public Object target;
        public string methodName;
        // The call's one argument (Unity's bool, int, float, string or object argument), or null for none.
        public object argument;

        // Unity's null target (destroyed) is skipped; a method's optional parameters take their defaults.
        internal void Invoke()
        {
            if (target == null) return;
            System.Reflection.MethodInfo m = target.GetType().GetMethods().First(x => x.Name == methodName && (argument == null
                ? x.GetParameters().All(p => p.IsOptional) : x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(argument)));
            m.Invoke(target, argument == null ? m.GetParameters().Select(p => p.DefaultValue).ToArray() : new[] { argument });
        }
    }

    [Serializable]
    public class UnityEvent
    {
        internal List<PersistentCall> persistentCalls = new List<PersistentCall>();
        private List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            listeners.Remove(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (PersistentCall call in persistentCalls.ToArray())
            {
                call.Invoke();
            }
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        private List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            listeners.Remove(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEditor.Events
{
    // Stand-in for Unity's editor API that a scene or prefab is built with: the host (player/) builds them.
    public static class UnityEventTools
    {
        // The On Click / event entry: target's method by name, with the argument it passes (null: none).
        public static void AddPersistentListener(UnityEngine.Events.UnityEvent unityEvent, UnityEngine.Object target, string methodName, object argument = null)
        {
            unityEvent.persistentCalls.Add(new UnityEngine.Events.PersistentCall { target = target, methodName = methodName, argument = argument });
        }
    }
}
