using System.Collections.Generic;
using UnityEngine;

namespace Framework {
    /// <summary>
    /// Sounds played under one group id. The group volume scales every sound in it.
    /// </summary>
    public class SoundGroup {
        public int id;
        public string name;
        public float volume = 1f;
        public Transform root;
        public readonly List<AudioObject> sounds = new List<AudioObject>();

        public SoundGroup(int id, string name, Transform parent) {
            this.id = id;
            this.name = name;
            root = new GameObject(string.IsNullOrEmpty(name) ? "Group" + id : name).transform;
            root.SetParent(parent, false);
        }

        public void StopAll() {
            foreach (AudioObject sound in sounds.ToArray()) {
                sound.Stop();
            }
            sounds.Clear();
        }
    }
}
