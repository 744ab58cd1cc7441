// Stand-in for the Unity engine: cameras, lights, sound, the animator and colliders. Nothing is
// rendered or heard; each part keeps what the scripts set so the host can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float farClipPlane = 1000;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
        public float range = 10;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    /// <summary>Plays nothing; what played last, at which volume, and how many times is kept.</summary>
    public class AudioSource : Behaviour
    {
        float level = 1;
        public AudioClip clip;
        public AudioClip lastPlayed;
        public float lastVolume;
        public int playCount;

        public float volume { get => level; set => level = Mathf.Clamp01(value); }

        public void Play() => Played(clip, volume);
        public void PlayOneShot(AudioClip clip, float volumeScale) => Played(clip, volumeScale);

        void Played(AudioClip played, float at)
        {
            lastPlayed = played;
            lastVolume = at;
            playCount++;
        }
    }

    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

    /// <summary>Parameters read 0 or false until set; layer and IK values are kept as set.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        T Get<T>(string key) => values.TryGetValue(key, out var v) ? (T)v : default;

        public void SetFloat(string name, float value) => values["f" + name] = value;
        public float GetFloat(string name) => Get<float>("f" + name);
        public void SetBool(string name, bool value) => values["b" + name] = value;
        public bool GetBool(string name) => Get<bool>("b" + name);
        public void SetLayerWeight(int layerIndex, float weight) => values["l" + layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => Get<float>("l" + layerIndex);
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) => values["pw" + goal] = value;
        public float GetIKPositionWeight(AvatarIKGoal goal) => Get<float>("pw" + goal);
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) => values["rw" + goal] = value;
        public float GetIKRotationWeight(AvatarIKGoal goal) => Get<float>("rw" + goal);
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => values["p" + goal] = goalPosition;
        public Vector3 GetIKPosition(AvatarIKGoal goal) => Get<Vector3>("p" + goal);
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) => values["r" + goal] = goalRotation;
        public Quaternion GetIKRotation(AvatarIKGoal goal) => Get<Quaternion>("r" + goal);
    }

    /// <summary>A box round its object: centre at its position, size its world scale.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal Vector3 Size()
        {
            var s = transform.lossyScale;
            return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position, s = (Size() + other.Size()) / 2;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }
    }

    public class CharacterController : Collider
    {
    }
}
