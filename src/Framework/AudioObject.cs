/*
 * The state moves from Loading to Loaded to Playing inside Update, which AudioAsset calls each
 * frame. Loaded waits out the delay, and Playing keeps reapplying the volume so that the fade and
 * any change to the group volume take effect. Stop runs its body once: it stops the source,
 * recycles a source prefab's object or destroys a clip's own object, and disposes only a clip
 * request. isPlaying reads false during loading and delay even while the sound is alive.
 */
using UnityEngine;

namespace Framework {
    /// <summary>
    /// One sound: it loads (a clip by name, or a named source prefab), waits out its delay, plays
    /// with its volume faded in, and ends when its source stops or Stop is called.
    /// </summary>
    public class AudioObject {
        public SoundGroup group;
        public string name;
        public SoundObjectState state = SoundObjectState.Loading;
        public bool loop;
        public float volume;
        public AudioSource source;
        public GameObject target;
        private float m_FadeIn;
        private float m_Delay;
        private float m_PlayTime;
        private BaseRequest m_Request;
        private bool m_FromSource;
        private bool m_Stopped;

        public AudioObject(SoundGroup group, string name, bool loop, float volume, GameObject target, float fadeIn, float delay) {
            this.group = group;
            this.name = name;
            this.loop = loop;
            this.volume = volume;
            this.target = target;
            m_FadeIn = fadeIn;
            m_Delay = delay;
        }

        public bool isPlaying {
            get { return !m_Stopped && state == SoundObjectState.Playing && source && source.isPlaying; }
        }

        /// <summary>
        /// Waits for a clip to load.
        /// </summary>
        public void Load(BaseRequest request) {
            m_Request = request;
        }

        /// <summary>
        /// Waits for a source prefab to be instantiated; its AudioSource keeps its own loop and
        /// volume settings.
        /// </summary>
        public void LoadSource(InstantiateRequest request) {
            m_Request = request;
            m_FromSource = true;
        }

        public void SetClip(AudioClip clip) {
            GameObject go = new GameObject(name);
            go.transform.SetParent(target ? target.transform : group.root, false);
            source = go.AddComponent<AudioSource>();
            source.playOnAwake = false;
            source.clip = clip;
            source.loop = loop;
            state = SoundObjectState.Loaded;
        }

        /// <summary>
        /// Advances loading, delay and fade-in; false once the sound has ended.
        /// </summary>
        public bool Update(float deltaTime) {
            if (m_Stopped) {
                return false;
            }
            if (state == SoundObjectState.Loading) {
                if (m_Request == null || !m_Request.isDone) {
                    return true;
                }
                if (m_Request.isError) {
                    Debug.LogError("Sound " + name + ": " + m_Request.error);
                    Stop();
                    return false;
                }
                if (m_FromSource) {
                    GameObject go = ((InstantiateRequest)m_Request).gameObject;
                    source = go.GetComponent<AudioSource>();
                    if (source == null) {
                        Debug.LogError("Sound " + name + " has no AudioSource");
                        Stop();
                        return false;
                    }
                    // The prefab's configured volume and loop replace the values given at play
                    // time; Stop writes the volume back before recycling, so a reused instance
                    // keeps its original setting.
                    volume = source.volume;
                    loop = source.loop;
                    state = SoundObjectState.Loaded;
                } else {
                    // A loaded asset that is not an AudioClip yields a null clip; the source is
                    // still built and marked Loaded, and it plays nothing, so the isPlaying check
                    // ends the sound on a later frame.
                    SetClip(m_Request.asset as AudioClip);
                }
            }
            if (state == SoundObjectState.Loaded) {
                // The delay counts down only once loaded, so load time adds to it: delay 1 with a
                // 0.3 s load starts about 1.3 s after Play.
                m_Delay -= deltaTime;
                if (m_Delay > 0) {
                    return true;
                }
                state = SoundObjectState.Playing;
                m_PlayTime = 0;
                // With fadeIn above zero, play time is 0 here, so a fading sound starts silent.
                ApplyVolume();
                source.Play();
                return true;
            }
            m_PlayTime += deltaTime;
            // A non-looping clip that has finished, or a source destroyed elsewhere, ends the
            // sound here.
            if (!source || !source.isPlaying) {
                Stop();
                return false;
            }
            ApplyVolume();
            return true;
        }

        private void ApplyVolume() {
            // With fadeIn 2, play time 0.5, volume 0.8 and group volume 0.5, the source gets 0.8 *
            // 0.5 * 0.25 = 0.1.
            float fade = m_FadeIn > 0 ? Mathf.Clamp01(m_PlayTime / m_FadeIn) : 1f;
            source.volume = volume * group.volume * fade;
        }

        public void Stop() {
            if (m_Stopped) {
                return;
            }
            m_Stopped = true;
            if (source) {
                source.Stop();
                if (m_FromSource) {
                    source.volume = volume;
                    ResourceManager.Recycle(source.gameObject);
                } else {
                    Object.Destroy(source.gameObject);
                }
            }
            // Source requests are not disposed; their instance goes back through Recycle instead.
            if (m_Request != null && !m_FromSource) {
                m_Request.Dispose();
            }
            m_Request = null;
        }
    }
}
