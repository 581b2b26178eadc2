// Stand-in for Unity's UnityEngine particle system (engine runtime): play state, particle count and module settings are kept; nothing is simulated or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemShapeType
    {
        Sphere = 0,
        Hemisphere = 2,
        Cone = 4,
        Box = 5,
        Mesh = 6,
        Circle = 10,
        SingleSidedEdge = 12
    }

    public sealed class ParticleSystem : Component
    {
        /// <summary>A constant value (curves are not kept).</summary>
        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant)
            {
                this.constant = constant;
            }

            public float constant { get; set; }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }

        [Serializable]
        internal sealed class Settings
        {
            public MinMaxCurve rateOverTime = new MinMaxCurve(10f);
            public ParticleSystemShapeType shapeType = ParticleSystemShapeType.Cone;
            public Vector3 shapePosition = Vector3.zero;
            public Vector3 shapeScale = Vector3.one;
        }

        /// <summary>A view on the system's emission settings, as in Unity (a struct whose setters write through).</summary>
        public struct EmissionModule
        {
            private readonly Settings settings;

            internal EmissionModule(Settings settings)
            {
                this.settings = settings;
            }

            public MinMaxCurve rateOverTime
            {
                get { return settings.rateOverTime; }
                set { settings.rateOverTime = value; }
            }
        }

        /// <summary>A view on the system's shape settings.</summary>
        public struct ShapeModule
        {
            private readonly Settings settings;

            internal ShapeModule(Settings settings)
            {
                this.settings = settings;
            }

            public ParticleSystemShapeType shapeType
            {
                get { return settings.shapeType; }
                set { settings.shapeType = value; }
            }

            public Vector3 position
            {
                get { return settings.shapePosition; }
                set { settings.shapePosition = value; }
            }

            public Vector3 scale
            {
                get { return settings.shapeScale; }
                set { settings.shapeScale = value; }
            }
        }

        private Settings settings = new Settings();
        private bool playing;
        private bool paused;
        private int count;

        public EmissionModule emission
        {
            get { return new EmissionModule(settings); }
        }

        public ShapeModule shape
        {
            get { return new ShapeModule(settings); }
        }

        public bool isPlaying
        {
            get { return playing && !paused; }
        }

        public bool isPaused
        {
            get { return paused; }
        }

        /// <summary>
        /// The count changes only through Emit and Clear. Unlike in Unity, Play emits nothing and
        /// particles never expire, so the count never falls on its own.
        /// </summary>
        public int particleCount
        {
            get { return count; }
        }

        public void Play()
        {
            Play(true);
        }

        /// <summary>Plays this system and, with withChildren, the systems below it.</summary>
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.playing = true;
                system.paused = false;
            }
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.playing = false;
                system.paused = false;
            }
        }

        public void Pause()
        {
            Pause(true);
        }

        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                if (system.playing)
                {
                    system.paused = true;
                }
            }
        }

        private ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }

        public void Clear()
        {
            count = 0;
        }

        public void Emit(int count)
        {
            if (count > 0)
            {
                this.count += count;
            }
        }

        /// <summary>No particle collides headless, so the list is emptied and 0 returned.</summary>
        public int GetCollisionEvents(GameObject go, List<ParticleCollisionEvent> collisionEvents)
        {
            collisionEvents.Clear();
            return 0;
        }
    }

    public struct ParticleCollisionEvent
    {
        public Component colliderComponent { get; internal set; }
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
    }
}
