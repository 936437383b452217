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
            ((MuInterfaceWin)MuInterface.Instance).InstallVersion = null;
            ((MuInterfaceWin)MuInterface.Instance).LocalVersion = null;
            game.Write("Assets/StreamingAssets/ewthdg.gkjh", "1.1.5.0");
            game.Write("Persistent/ksfagga.sljnfoa", "Bundles|0|0123456789abcdef0123456789abcdef|1|5\nsound.u3d|0|0123456789abcdef0123456789abcdef|1|5");
            game.WriteBundle("Persistent/Bundles/Bundles", ("assetbundlemanifest", "sound.u3d"));
            game.WriteBundle("Persistent/Bundles/sound.u3d", ("hit.wav", "RIFF"));
            game.Boot(m => ((ResourceAsset)m.resource).downloadConfig.serverUrl = "http://127.0.0.1:1/");
            Assert.True(game.StepUntil(() => LuaManager.GetGlobal<int>("started") == 1));

            AudioManager audio = AudioManager.instance;
            SoundGroup group = audio.CreateGroup(1, "effects");
            audio.SetVolume(1, 0.5f);
            Assert.Equal(0.5f, audio.GetVolume(1));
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
        }
    }
}
