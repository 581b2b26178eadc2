// Stand-in for Master Audio (DarkTonic.MasterAudio): keeps which sound groups are playing and each bus's volume; there is no sound device.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
        private static MasterAudio instance;

        // Playing sound groups by name (one live variation per group) and bus volumes by name.
        private static readonly Dictionary<string, SoundGroupVariation> playing = new Dictionary<string, SoundGroupVariation>();
        private static readonly Dictionary<string, float> busVolumes = new Dictionary<string, float>();
        private static readonly HashSet<string> mutedBuses = new HashSet<string>();
        private static readonly List<BusFade> fades = new List<BusFade>();

        static MasterAudio()
        {
            UnityEngine.Host.EngineLoop.TweenUpdate += StepFades;
            UnityEngine.Host.EngineLoop.AfterReset += ResetState;
        }

        /// <summary>The engine was reset: nothing plays, buses are back to full volume and unmuted.</summary>
        private static void ResetState()
        {
            instance = null;
            playing.Clear();
            busVolumes.Clear();
            mutedBuses.Clear();
            fades.Clear();
        }

        private class BusFade
        {
            public string Bus;
            public float From;
            public float To;
            public float Duration;
            public float Elapsed;
            public Action Done;
            public bool StopAfter;
            public bool ResetAfter;
        }

        public static MasterAudio Instance
        {
            get
            {
                if (instance == null)
                    instance = FindObjectOfType<MasterAudio>();
                return instance;
            }
        }

        private void Awake()
        {
            if (instance == null)
                instance = this;
        }

        private void OnDestroy()
        {
            if (instance == this)
                instance = null;
        }

        internal static float GetBusVolume(string busName)
        {
            float v;
            return busVolumes.TryGetValue(busName, out v) ? v : 1f;
        }

        public static void PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, double? timeToSchedulePlay = null, bool isChaining = false, bool isSingleSubscribedPlay = false)
        {
            if (string.IsNullOrEmpty(sType))
                return;
            SoundGroupVariation v;
            if (!playing.TryGetValue(sType, out v))
            {
                // Every group started here gets an empty bus name, and the pitch, delay, variation
                // and scheduling arguments are ignored. In Master Audio the group's setup assigns
                // its bus, but here StopBus, or a fade with willStopAfterFade, on any named bus
                // finds none of these variations.
                v = new SoundGroupVariation(sType, "");
                playing[sType] = v;
            }
            v.AdjustVolume(volumePercentage);
        }

        internal static void Stopped(SoundGroupVariation v)
        {
            SoundGroupVariation cur;
            if (playing.TryGetValue(v.SoundGroupName, out cur) && cur == v)
                playing.Remove(v.SoundGroupName);
        }

        public static void StopAllOfSound(string sType)
        {
            SoundGroupVariation v;
            if (playing.TryGetValue(sType, out v))
                v.Stop();
        }

        public static void FadeOutAllOfSound(string sType, float fadeTime)
        {
            // fadeTime is ignored and the group stops at once, whereas Master Audio lowers its
            // volume over fadeTime before stopping it.
            StopAllOfSound(sType);
        }

        public static List<SoundGroupVariation> GetAllPlayingVariationsInBus(string busName)
        {
            List<SoundGroupVariation> list = new List<SoundGroupVariation>();
            foreach (SoundGroupVariation v in playing.Values)
                if (v.BusName == busName)
                    list.Add(v);
            return list;
        }

        public static void StopBus(string busName)
        {
            foreach (SoundGroupVariation v in GetAllPlayingVariationsInBus(busName))
                v.Stop();
        }

        public static void StopEverything()
        {
            foreach (SoundGroupVariation v in new List<SoundGroupVariation>(playing.Values))
                v.Stop();
        }

        public static void MuteBus(string busName)
        {
            // Muting here only records the name. GetBusVolume still returns the stored volume and
            // no playing variation is silenced, whereas in Master Audio a muted bus is silent.
            mutedBuses.Add(busName);
        }

        /// <summary>Unmutes the bus; sound groups have no mute state of their own here, so there is nothing further to check.</summary>
        public static void UnmuteBus(string busName, bool shouldCheckMutedStatus = true)
        {
            mutedBuses.Remove(busName);
        }

        public static void SetBusVolumeByName(string busName, float newVolume)
        {
            fades.RemoveAll(f => f.Bus == busName);
            busVolumes[busName] = newVolume;
        }

        /// <summary>Moves the bus volume to newVolume over fadeTime seconds of game time.</summary>
        public static void FadeBusToVolume(string busName, float newVolume, float fadeTime, Action completionCallback = null, bool willStopAfterFade = false, bool willResetVolumeAfterFade = false)
        {
            fades.RemoveAll(f => f.Bus == busName);
            BusFade fade = new BusFade
            {
                Bus = busName,
                From = GetBusVolume(busName),
                To = newVolume,
                Duration = fadeTime,
                Done = completionCallback,
                StopAfter = willStopAfterFade,
                ResetAfter = willResetVolumeAfterFade
            };
            if (fadeTime <= 0f)
            {
                Finish(fade);
                return;
            }
            fades.Add(fade);
        }

        private static void StepFades()
        {
            if (fades.Count == 0)
                return;
            foreach (BusFade f in fades.ToArray())
            {
                f.Elapsed += Time.deltaTime;
                if (f.Elapsed >= f.Duration)
                {
                    fades.Remove(f);
                    Finish(f);
                }
                else
                {
                    busVolumes[f.Bus] = f.From + (f.To - f.From) * (f.Elapsed / f.Duration);
                }
            }
        }

        private static void Finish(BusFade f)
        {
            busVolumes[f.Bus] = f.To;
            if (f.StopAfter)
                StopBus(f.Bus);
            if (f.ResetAfter)
                busVolumes[f.Bus] = f.From;
            if (f.Done != null)
                f.Done();
        }
    }

    /// <summary>A playing variation of a sound group.</summary>
    public class SoundGroupVariation
    {
        private readonly string groupName;
        internal readonly string BusName;
        private float volume = 1f;

        internal SoundGroupVariation(string groupName, string busName)
        {
            this.groupName = groupName;
            BusName = busName;
        }

        public string SoundGroupName
        {
            get { return groupName; }
        }

        internal float Volume
        {
            get { return volume; }
        }

        public void AdjustVolume(float volumePercentage)
        {
            volume = volumePercentage;
        }

        public void FadeOutNow()
        {
            // This stops the variation at once, while Master Audio's FadeOutNow fades it out
            // before stopping.
            Stop();
        }

        internal void Stop()
        {
            MasterAudio.Stopped(this);
        }
    }

    /// <summary>Plays the sounds set up for named custom events. Its setup lived in the missing prefab, so no event has sounds here.</summary>
    public class EventSounds : MonoBehaviour
    {
        public void ReceiveEvent(string customEventName, Vector3 originPoint)
        {
        }
    }

    /// <summary>Marks a string field as naming a sound group (an inspector hint).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SoundGroupAttribute : Attribute
    {
    }
}
