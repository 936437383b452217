/*
 * Init has to run first: it creates the persistent root with the listener under it and empties the
 * group table. Play, PlaySource and SetVolume create a group on demand, while GetGroup, StopAll
 * and GetVolume never do. Each LateUpdate drops from every group the sounds whose Update returns
 * false.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework {
    /// <summary>
    /// The audio back end: groups by id, each sound an AudioObject under its group (or its target),
    /// one listener. Clips and source prefabs load through ResourceManager; LateUpdate advances
    /// loading, delays and fades.
    /// </summary>
    public class AudioAsset : AbstractAudio {
        private Transform m_Root;
        private AudioListener m_Listener;
        private readonly Dictionary<int, SoundGroup> m_Groups = new Dictionary<int, SoundGroup>();

        internal override void Init() {
            GameObject go = new GameObject("_Audio");
            // DontDestroyOnLoad keeps the root and the listener under it across scene loads.
            DontDestroyOnLoad(go);
            m_Root = go.transform;
            GameObject listener = new GameObject("AudioListener");
            listener.transform.SetParent(m_Root, false);
            m_Listener = listener.AddComponent<AudioListener>();
            m_Groups.Clear();
        }

        public override void LateUpdate() {
            float deltaTime = Time.deltaTime;
            foreach (SoundGroup group in m_Groups.Values) {
                // Each sound's Update runs once per frame inside RemoveAll; false means the sound
                // stopped or failed, so its entry is removed.
                group.sounds.RemoveAll(sound => !sound.Update(deltaTime));
            }
        }

        public override Transform GetTransform() {
            return m_Root;
        }

        public override SoundGroup CreateGroup(int id, string name = null) {
            // An existing id returns that group and ignores name.
            SoundGroup group = GetGroup(id);
            if (group == null) {
                group = new SoundGroup(id, name, m_Root);
                m_Groups.Add(id, group);
            }
            return group;
        }

        public override SoundGroup GetGroup(int groupID) {
            SoundGroup group;
            m_Groups.TryGetValue(groupID, out group);
            return group;
        }

        public override AudioObject Play(int groupID, string audioClip, bool loop = false, float volumn = 1.0f, GameObject target = null
        , float fadeIn = 0f, float delay = 0f) {
            AudioObject sound = Add(groupID, audioClip, loop, volumn, target, fadeIn, delay);
            // Loading starts now, and the sound stays in Loading until its Update finds the
            // request done.
            sound.Load(ResourceManager.LoadAssetAsync(audioClip, typeof(AudioClip)));
            return sound;
        }

        public override AudioObject Play(int groupID, AudioClip audioClip, bool loop = false, float volumn = 1.0f, GameObject target = null
        , float fadeIn = 0f, float delay = 0f) {
            // The clip is already at hand, so no request is stored and the clip's name becomes the
            // sound's name.
            AudioObject sound = Add(groupID, audioClip.name, loop, volumn, target, fadeIn, delay);
            sound.SetClip(audioClip);
            return sound;
        }

        public override AudioObject PlaySource(int groupID, string audioSource, GameObject target = null
        , float fadeIn = 0f, float delay = 0f) {
            AudioObject sound = Add(groupID, audioSource, false, 1f, target, fadeIn, delay);
            // The prefab goes under the target, or else under the group's root; the loop false and
            // volume 1 passed here are replaced by the source's own settings once it loads.
            sound.LoadSource(ResourceManager.InstantiateAsync(audioSource, target ? target.transform : CreateGroup(groupID).root, false));
            return sound;
        }

        private AudioObject Add(int groupID, string name, bool loop, float volume, GameObject target, float fadeIn, float delay) {
            SoundGroup group = CreateGroup(groupID);
            AudioObject sound = new AudioObject(group, name, loop, volume, target, fadeIn, delay);
            group.sounds.Add(sound);
            return sound;
        }

        public override void StopAll(int groupID) {
            SoundGroup group = GetGroup(groupID);
            if (group != null) {
                group.StopAll();
            }
        }

        public override float GetVolume(int groupID) {
            SoundGroup group = GetGroup(groupID);
            // An unknown group reads as volume 0, whereas SetVolume creates the group.
            return group == null ? 0f : group.volume;
        }

        public override void SetVolume(int groupID, float volume) {
            CreateGroup(groupID).volume = volume;
        }

        public override void AttachAudioListener(Transform target, Vector3 pos) {
            // A null target parents the listener back to the root; pos is local to the new parent.
            m_Listener.transform.SetParent(target ? target : m_Root, false);
            m_Listener.transform.localPosition = pos;
        }
    }
}
