/*
 * Tests instantiating prefabs and playing sounds from installed bundles. Each test installs bundle
 * content into a Game fixture, boots it, and then drives frames with Step or StepUntil. It checks
 * the static ResourceManager, AssetMananger and AudioManager state that the loads leave behind,
 * including task reference counts, pooled instances and the members of sound groups.
 */
using System.Linq;
using Framework;
using UnityEngine;
using Xunit;

public class ResourceRuleTests
{
    const string Panel = "{\"name\":\"Panel\",\"components\":[{\"type\":\"BoxCollider\",\"fields\":{\"size\":[2,3,4]}}],\"children\":[{\"name\":\"Icon\"}]}";
    const string Source = "{\"name\":\"Source\",\"components\":[{\"type\":\"AudioSource\",\"fields\":{\"loop\":true,\"volume\":0.3}}]}";

    [Fact]
    public void InstancesHoldTheirPrefabRecycledOnesAreReusedAndReleaseFreesTheTask()
    {
        using (Game game = new Game())
        {
            game.Install(("ui/panel.u3d", new[] { ("panel.prefab", Panel) }));
            game.BootInstalled();
            Transform parent = new GameObject("Parent").transform;
            // The path "UI/Panel.prefab" resolves to the panel entry of the installed ui/panel.u3d
            // bundle, so folder and file case do not have to match the bundle names.
            GameObject a = ResourceManager.Instantiate("UI/Panel.prefab", parent);
            Assert.Equal("Panel", a.name);
            Assert.Same(parent, a.transform.parent);
            Assert.Equal(new Vector3(2, 3, 4), a.GetComponent<BoxCollider>().size);
            Assert.NotNull(a.transform.Find("Icon"));
            AssetTask task = AssetMananger.taskes.Single();
            // One live instance puts the count at 2, and the later async instance brings it to 3,
            // so each instance adds one reference on top of a base one.
            Assert.Equal(2, task.refCount);

            // Recycle only deactivates the object, and the next Instantiate of the same path hands
            // that pooled object back instead of building a new one.
            ResourceManager.Recycle(a);
            Assert.False(a.activeSelf);
            Assert.Same(a, ResourceManager.Instantiate("UI/Panel.prefab", parent));
            Assert.True(a.activeSelf);

            // The pool was emptied by the reuse above, so this async request creates a second,
            // distinct instance.
            InstantiateRequest request = ResourceManager.InstantiateAsync("UI/Panel.prefab", parent);
            Assert.True(game.StepUntil(() => request.isDone));
            Assert.NotSame(a, request.gameObject);
            Assert.Equal(3, task.refCount);

            // Destroy takes effect during the following Step, and both instance references are
            // dropped there, which brings the count from 3 down to 1.
            Object.Destroy(a);
            Object.Destroy(request.gameObject);
            game.Step();
            Assert.Equal(1, task.refCount);
            // The last reference lapses only after further frames, so the task list empties over
            // time rather than at once.
            Assert.True(game.StepUntil(() => AssetMananger.taskes.Count == 0));
            // A path with no bundle behind it gives null instead of throwing.
            Assert.Null(ResourceManager.Instantiate("UI/None.prefab"));
        }
    }

    [Fact]
    public void ANamedSourcePlaysWithItsOwnSettingsAndAMissingClipEnds()
    {
        using (Game game = new Game())
        {
            game.Install(("sound.u3d", new[] { ("source.prefab", Source) }));
            game.BootInstalled();
            AudioManager audio = AudioManager.instance;
            SoundGroup group = audio.CreateGroup(2);
            // Both calls use group 2 created above, and the source prefab's own AudioSource
            // settings are meant to survive the play.
            AudioObject source = audio.PlaySource(2, "Sound/Source.prefab");
            AudioObject missing = audio.Play(2, "Sound/none.wav");
            // The loads finish asynchronously, and the group ends up holding only the found
            // source, because the missing clip never starts.
            Assert.True(game.StepUntil(() => source.state == SoundObjectState.Playing && group.sounds.Count == 1));
            Assert.True(source.loop);
            Assert.Equal(0.3f, source.source.volume);
            // A played source is reparented under its group's root.
            Assert.Same(group.root, source.source.transform.parent);
            Assert.False(missing.isPlaying);
        }
    }
}
