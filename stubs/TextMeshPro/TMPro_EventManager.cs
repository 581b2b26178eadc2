// Stand-in for TextMeshPro (namespace TMPro): the events text components raise, here only TEXT_CHANGED_EVENT.
using System;
using System.Collections.Generic;

namespace TMPro
{
    public class FastAction<A>
    {
        private readonly List<Action<A>> delegates = new List<Action<A>>();

        public void Add(Action<A> rhs)
        {
            if (!delegates.Contains(rhs))
                delegates.Add(rhs);
        }

        public void Remove(Action<A> rhs)
        {
            delegates.Remove(rhs);
        }

        public void Call(A a)
        {
            foreach (Action<A> d in delegates.ToArray())
                d(a);
        }
    }

    public static class TMPro_EventManager
    {
        /// <summary>Raised with the text component each time its layout is rebuilt.</summary>
        public static readonly FastAction<UnityEngine.Object> TEXT_CHANGED_EVENT = new FastAction<UnityEngine.Object>();
    }
}
