/*
 * Plays sounds through AudioManager from an installed sound bundle: a clip by path that fades up
 * to a group-scaled volume, a listener attached above a transform, and a prefab source whose own
 * volume is scaled by its group.
 */
using Framework;
using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void PlaysAClipByNameWithDelayFadeInAndGroupVolumeThenStopsAll()
    {
        using (Game game = new Game())
        {
            game.Install(("sound.u3d", new[] { ("hit.wav", "RIFF"), ("source.prefab", "{\"name\":\"Source\",\"components\":[{\"type\":\"AudioSource\",\"fields\":{\"volume\":0.35}}]}") }));
            game.BootInstalled();

            AudioManager audio = AudioManager.instance;
            SoundGroup group = audio.CreateGroup(1, "effects");
            audio.SetVolume(1, 0.5f);
            Assert.Equal(0.5f, audio.GetVolume(1));
            // Volume 0.8 in a group set to 0.5 should settle at 0.4 once the fade ends. The sound
            // starts in Loading and is parented under the group's root.
            AudioObject sound = audio.Play(1, "Sound/hit.wav", true, 0.8f, null, 0.2f, 0.1f);
            Assert.Equal(SoundObjectState.Loading, sound.state);
            Assert.True(game.StepUntil(() => sound.state == SoundObjectState.Playing));
            Assert.True(sound.source.volume < 0.4f);
            Assert.True(game.StepUntil(() => Mathf.Approximately(sound.source.volume, 0.4f)));
            Assert.Equal("hit", sound.source.clip.name);
            Assert.Same(group.root, sound.source.transform.parent);
            Assert.True(sound.isPlaying);

            GameObject hero = new GameObject("Hero");
            audio.AttachAudioListener(hero.transform, Vector3.up);
            AudioListener listener = hero.GetComponentInChildren<AudioListener>();
            Assert.Equal(hero.transform.position + Vector3.up, listener.transform.position);

            audio.StopAll(1);
            Assert.False(sound.isPlaying);
            Assert.Empty(group.sounds);

            // The prefab's 0.35 times the group's 0.5 gives 0.175, and a second play after StopAll
            // must not scale it again.
            AudioObject first = audio.PlaySource(1, "Sound/Source.prefab");
            game.StepUntil(() => first.state == SoundObjectState.Playing);
            audio.StopAll(1);
            AudioObject again = audio.PlaySource(1, "Sound/Source.prefab");
            game.StepUntil(() => again.state == SoundObjectState.Playing);
            Assert.Equal(0.175f, again.source.volume);
        }
    }
}
