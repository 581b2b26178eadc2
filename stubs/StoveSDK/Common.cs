// Stand-in for the Stove PC SDK (StoveSDKforUnity.Desktop.Common): status, callbacks and helpers. No licence server is reachable here, so the SDK always refuses.
using System;
using System.Collections.Generic;

namespace StoveSDKforUnity.Desktop.Common
{
    /// <summary>SDK state as reported to status-change callbacks (names from the several SDK versions the samples were written for).</summary>
    public enum Status
    {
        NotInitialized,
        Initialized,
        InitializeFailed,
        Connected,
        Disconnected,
        INITIALIZING,
        INITIALIZING_SUCCESS,
        INITIALIZING_FAILED,
        READY,
        INVALID
    }

    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected
    }

    /// <summary>A registered handler; disposing it unregisters it.</summary>
    public class Callback<T> : IDisposable
    {
        public delegate void DispatchDelegate(T result);

        private DispatchDelegate dispatch;
        private List<IDisposable> owner;

        internal Callback(DispatchDelegate dispatch, List<IDisposable> owner)
        {
            this.dispatch = dispatch;
            this.owner = owner;
            owner.Add(this);
        }

        internal void Dispatch(T result)
        {
            if (dispatch != null)
                dispatch(result);
        }

        public void Dispose()
        {
            if (owner != null)
                owner.Remove(this);
            owner = null;
            dispatch = null;
        }
    }

    public class ErrorResult
    {
        public int CallId;
        public int Code;
        public string Message = "";
        public string FunctionName = "";
        public string Tag = "";
    }

    public class StatusChangeResult
    {
        public Status Status;
    }

    public static class StoveUtils
    {
        /// <summary>Checks only that key and secret are present and hold no blanks; it proves nothing.</summary>
        public static bool ValidateKeySecret(string key, string secret)
        {
            return IsWellFormed(key) && IsWellFormed(secret);
        }

        private static bool IsWellFormed(string s)
        {
            if (string.IsNullOrEmpty(s))
                return false;
            foreach (char c in s)
                if (char.IsWhiteSpace(c))
                    return false;
            return true;
        }

        public static DateTime UnixTimeStampToLocalDateTime(long unixTimeStamp)
        {
            return DateTimeOffset.FromUnixTimeSeconds(unixTimeStamp).LocalDateTime;
        }
    }

    /// <summary>
    /// Handlers registered with one client and the results waiting for that client's RunCallback.
    /// </summary>
    internal class CallbackQueue
    {
        internal readonly List<IDisposable> Handlers = new List<IDisposable>();
        private readonly Queue<Action> pending = new Queue<Action>();

        internal CallbackQueue()
        {
            UnityEngine.Host.EngineLoop.AfterReset += Clear;
        }

        internal bool Register<T>(Callback<T>.DispatchDelegate dispatch, out Callback<T> callback)
        {
            if (dispatch == null)
            {
                callback = null;
                return false;
            }
            callback = new Callback<T>(dispatch, Handlers);
            return true;
        }

        /// <summary>Queues a result for every handler of its type, delivered on the next Run.</summary>
        internal void Post<T>(T result)
        {
            pending.Enqueue(() =>
            {
                foreach (IDisposable h in Handlers.ToArray())
                    if (h is Callback<T> cb)
                        cb.Dispatch(result);
            });
        }

        internal void Run()
        {
            int n = pending.Count;
            for (int i = 0; i < n && pending.Count > 0; i++)
                pending.Dequeue()();
        }

        internal void Clear()
        {
            pending.Clear();
            Handlers.Clear();
        }
    }
}
