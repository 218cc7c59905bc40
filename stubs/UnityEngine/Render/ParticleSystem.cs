// Engine stand-in: ParticleSystem (a list of particles that Emit, Get/SetParticles and Clear act on; nothing moves them),
// its main and emission modules, MinMaxCurve/MinMaxGradient, ParticleCollisionEvent, ParticlePhysicsExtensions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }

    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode;
            public float constantMin, constantMax;
            public MinMaxCurve(float constant) { mode = ParticleSystemCurveMode.Constant; constantMin = constantMax = constant; }
            public MinMaxCurve(float min, float max) { mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = max; }
            public float constant { get { return constantMax; } set { constantMin = constantMax = value; } }
            public float Evaluate(float time) { return constantMax; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct MinMaxGradient
        {
            public Color colorMin, colorMax;
            public MinMaxGradient(Color color) { colorMin = colorMax = color; }
            public MinMaxGradient(Color min, Color max) { colorMin = min; colorMax = max; }
            public Color color { get { return colorMax; } set { colorMin = colorMax = value; } }
            public Color Evaluate(float time) { return colorMax; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }

        public struct Particle
        {
            public Vector3 position, velocity, rotation3D;
            public float rotation, startSize, startLifetime, remainingLifetime;
            public Color32 startColor;
            public float size { get { return startSize; } set { startSize = value; } }
            public Color32 color { get { return startColor; } set { startColor = value; } }
            public float lifetime { get { return remainingLifetime; } set { remainingLifetime = value; } }
        }

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public float duration { get { return ps.duration; } set { ps.duration = value; } }
            public bool loop { get { return ps.loop; } set { ps.loop = value; } }
            public bool playOnAwake { get { return ps.playOnAwake; } set { ps.playOnAwake = value; } }
            public MinMaxCurve startLifetime { get { return ps.lifetime; } set { ps.lifetime = value; } }
            public MinMaxCurve startSpeed { get { return ps.speed; } set { ps.speed = value; } }
            public MinMaxCurve startSize { get { return ps.size; } set { ps.size = value; } }
            public MinMaxCurve startRotation { get { return ps.rotation; } set { ps.rotation = value; } }
            public MinMaxCurve gravityModifier { get { return ps.gravity; } set { ps.gravity = value; } }
            public MinMaxGradient startColor { get { return ps.colour; } set { ps.colour = value; } }
            public int maxParticles { get { return ps.maxParticles; } set { ps.maxParticles = value; } }
            public float simulationSpeed { get { return ps.playbackSpeed; } set { ps.playbackSpeed = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return ps.simulationSpace; } set { ps.simulationSpace = value; } }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get { return ps.emissionEnabled; } set { ps.emissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return ps.rate; } set { ps.rate = value; } }
            public float rateOverTimeMultiplier { get { return ps.rate.constant; } set { ps.rate = value; } }
        }

        readonly List<Particle> particles = new List<Particle>();
        bool? playing;
        bool paused;
        MinMaxCurve lifetime = 5f, speed = 5f, size = 1f, rotation = 0f, gravity = 0f, rate = 10f;
        MinMaxGradient colour = Color.white;
        bool emissionEnabled = true;
        public float duration = 5f, playbackSpeed = 1f;
        public bool loop = true, playOnAwake = true;
        public int maxParticles = 1000;
        public ParticleSystemSimulationSpace simulationSpace;

        internal override void ResetForClone(GameObject owner) { base.ResetForClone(owner); playing = null; paused = false; }

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public float startLifetime { get { return lifetime.constant; } set { lifetime = value; } }
        public float startSpeed { get { return speed.constant; } set { speed = value; } }
        public float startSize { get { return size.constant; } set { size = value; } }
        public float startRotation { get { return rotation.constant; } set { rotation = value; } }
        public float gravityModifier { get { return gravity.constant; } set { gravity = value; } }
        public Color startColor { get { return colour.color; } set { colour = value; } }
        public float emissionRate { get { return rate.constant; } set { rate = value; } }
        public bool enableEmission { get { return emissionEnabled; } set { emissionEnabled = value; } }

        // Not yet played nor stopped: it plays when playOnAwake, as a scene's system does from its start.
        public bool isPlaying { get { return playing ?? (playOnAwake && gameObject != null && gameObject.activeInHierarchy); } }
        public bool isPaused { get { return paused; } }
        public bool isStopped { get { return !isPlaying && !paused; } }
        public bool isEmitting { get { return isPlaying && emissionEnabled; } }
        public int particleCount { get { return particles.Count; } }
        public float time;

        IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
        }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (var p in Systems(withChildren)) { p.playing = true; p.paused = false; } }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (var p in Systems(withChildren))
            {
                p.playing = false; p.paused = false; p.time = 0f;
                if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) p.particles.Clear();
            }
        }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (var p in Systems(withChildren)) { p.playing = false; p.paused = true; } }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { foreach (var p in Systems(withChildren)) p.particles.Clear(); }
        /// <summary>
        /// Only adds t to time and moves no particle; Unity's Simulate restarts the system by
        /// default and advances its particles by t.
        /// </summary>
        public void Simulate(float t) { time += t; }
        public void Emit(int count)
        {
            // New particles sit at the origin with zero velocity, because startSpeed and the
            // emitter's shape are not used; Unity places them by the shape and gives them the
            // start speed.
            for (int i = 0; i < count && particles.Count < maxParticles; i++)
                particles.Add(new Particle { startSize = size.constant, startLifetime = lifetime.constant, remainingLifetime = lifetime.constant, startColor = Texture2D.To32(colour.color), rotation = rotation.constant });
        }
        public int GetParticles(Particle[] buffer)
        {
            int n = Math.Min(buffer.Length, particles.Count);
            particles.CopyTo(0, buffer, 0, n);
            return n;
        }
        public void SetParticles(Particle[] buffer) { SetParticles(buffer, buffer.Length); }
        // As in the engine, a particle with no lifetime left is gone.
        public void SetParticles(Particle[] buffer, int size)
        {
            particles.Clear();
            for (int i = 0; i < size && i < buffer.Length && particles.Count < maxParticles; i++)
                if (buffer[i].remainingLifetime > 0f) particles.Add(buffer[i]);
        }
    }

    public struct ParticleCollisionEvent
    {
        public Vector3 intersection, normal, velocity;
        public Component colliderComponent;
    }

    public static class ParticlePhysicsExtensions
    {
        // Particles do not collide in the stand-in; there are no events to give.
        public static int GetCollisionEvents(this ParticleSystem ps, GameObject go, List<ParticleCollisionEvent> collisionEvents)
        {
            collisionEvents.Clear();
            return 0;
        }
    }
}
