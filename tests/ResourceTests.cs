/*
 * Tests the resource layer end to end: asset, bundle and scene loads in sync and async forms, raw
 * files, memory clearing, load throttling, Lua taken from a bundle, package mode, the model
 * helpers, and bundles stored under mapped names. Each test builds its content in a Game fixture,
 * boots it, and steps frames. It then inspects the static AssetMananger and BundleManager task
 * lists, whose per-path refCount values show who still holds an asset. The Task and Bundle helpers
 * look those entries up by path.
 */
using System.IO;
using System.Linq;
using Framework;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ResourceTests
{
    const string Box = "{\"name\":\"Box\",\"children\":[{\"name\":\"Lid\"}]}";

    /// <summary>
    /// The lookup yields null once a task has been released, which is how the tests detect that an
    /// entry has expired.
    /// </summary>
    static AssetTask Task(string path)
    {
        return AssetMananger.taskes.SingleOrDefault(t => t.path == path);
    }

    static BundleTask Bundle(string path)
    {
        return BundleManager.taskes.SingleOrDefault(t => t.path == path);
    }

    [Fact]
    public void AnAssetLoadsSyncAndAsyncFromItsFolderBundleAndIsReleasedAfterItsCacheTime()
    {
        using (Game game = new Game())
        {
            game.Install(("ui/icons.u3d", new[] { ("sword.prefab", Box), ("sword.txt", "blade"), ("shield.txt", "oak") }));
            game.BootInstalled();
            // Assets under UI/Icons are read from the folder bundle ui/icons.u3d, and 1.5 is the
            // cache time given to this load.
            BaseRequest sync = ResourceManager.LoadAsset("UI/Icons/sword.txt", typeof(TextAsset), 1.5f);
            Assert.Equal("blade", ((TextAsset)sync.asset).text);
            // The asset is already loaded, so the async request is done at once and hands back the
            // very same object.
            BaseRequest again = ResourceManager.LoadAssetAsync("UI/Icons/sword.txt", typeof(TextAsset));
            Assert.True(again.isDone);
            Assert.Same(sync.asset, again.asset);

            BaseRequest async = ResourceManager.LoadAssetAsync("UI/Icons/shield.txt", typeof(TextAsset));
            // A fresh async load is never done on the frame it is started.
            Assert.False(async.isDone);
            Assert.True(game.StepUntil(() => async.isDone));
            Assert.Equal("oak", ((TextAsset)async.asset).text);

            sync.Dispose();
            again.Dispose();
            async.Dispose();
            AssetTask sword = Task("UI/Icons/sword.txt");
            // After every request is disposed, one reference remains, and the cache keeps it until
            // its time runs out.
            Assert.Equal(1, sword.refCount);
            // The shield task, loaded with the default cache time, goes away first while the sword
            // task stays, which shows the 1.5 setting keeps sword longer here.
            Assert.True(game.StepUntil(() => Task("UI/Icons/shield.txt") == null));
            Assert.Same(sword, Task("UI/Icons/sword.txt"));
            Assert.True(game.StepUntil(() => Task("UI/Icons/sword.txt") == null));
            // Release clears the task's loaded resource along with dropping it from the list.
            Assert.Null(sword.res);
        }
    }

    [Fact]
    public void AnAssetLoaderHoldsOneAssetAtATimeAndAGroupLetsGoOfAllAtOnce()
    {
        using (Game game = new Game())
        {
            game.Install(("ui/icons.u3d", new[] { ("sword.prefab", Box), ("sword.txt", "blade"), ("shield.txt", "oak") }));
            game.BootInstalled();
            System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
            // The callback receives each asset the loader finishes, in order.
            AssetLoader loader = new AssetLoader(o => seen.Add(((TextAsset)o).text));
            loader.Load("UI/Icons/sword.txt", typeof(TextAsset), 60);
            loader.LoadAsync("UI/Icons/shield.txt", typeof(TextAsset), 60);
            // The sync sword load is still held while the async shield load is pending, so its
            // count is 2.
            Assert.Equal(2, Task("UI/Icons/sword.txt").refCount);
            Assert.True(game.StepUntil(() => seen.Count == 2));
            Assert.Equal(new[] { "blade", "oak" }, seen);
            // Once shield arrives, the loader lets go of sword and leaves only the base reference,
            // because it holds a single asset at a time.
            Assert.Equal(1, Task("UI/Icons/sword.txt").refCount);
            loader.Dispose();
            // Disposing the loader likewise drops its hold on shield.
            Assert.Equal(1, Task("UI/Icons/shield.txt").refCount);

            AssetGroup group = new AssetGroup();
            Assert.Equal("blade", ((TextAsset)group.LoadAsset("UI/Icons/sword.txt", typeof(TextAsset))).text);
            BaseRequest shield = group.LoadAssetAsync("UI/Icons/shield.txt", typeof(TextAsset));
            // The group's pending request adds one reference on top of shield's remaining base
            // one.
            Assert.Equal(2, Task("UI/Icons/shield.txt").refCount);
            group.Dispose();
            // Disposing the group also disposes requests that are still in flight.
            Assert.True(shield.disposed);
            Assert.Equal(1, Task("UI/Icons/sword.txt").refCount);
            Assert.Equal(1, Task("UI/Icons/shield.txt").refCount);
        }
    }

    [Fact]
    public void ABundleLoadsWithItsDependenciesFromTheManifest()
    {
        using (Game game = new Game())
        {
            game.Install(("ui/panel.u3d", new[] { ("panel.prefab", Box) }), ("common.u3d", new[] { ("font.txt", "f") }));
            // In the manifest text each line names a bundle, and the part after a colon lists its
            // dependencies, so ui/panel.u3d depends on common.u3d here.
            game.WriteBundle("Persistent/Bundles/Bundles", ("assetbundlemanifest", "ui/panel.u3d:common.u3d\ncommon.u3d"));
            game.BootInstalled();
            BaseRequest sync = ResourceManager.LoadBundle("UI/Panel");
            Assert.True(((AssetBundle)sync.res).Contains("panel"));
            // Loading the panel bundle loaded its dependency too, which leaves common.u3d with a
            // count of 2.
            Assert.Equal(2, Bundle("common.u3d").refCount);
            sync.Dispose();
            ResourceManager.ClearMemory();
            ResourceManager.ClearMemory();
            Assert.Empty(BundleManager.taskes);

            // Bundles can also be named by their exact file name, lowercase with the extension.
            BaseRequest async = ResourceManager.LoadBundleAsync("ui/panel.u3d");
            Assert.True(game.StepUntil(() => async.isDone));
            Assert.False(async.isError);
            Assert.True(Bundle("common.u3d").isDone);
            // An unknown bundle yields a request flagged as an error instead of an exception.
            Assert.True(ResourceManager.LoadBundle("none").isError);
        }
    }

    [Fact]
    public void ASceneLoadsFromItsBundleAndMainHearsOfIt()
    {
        using (Game game = new Game())
        {
            game.Install(("scenes/town.u3d", new[] { ("town.unity", "[{\"name\":\"Gate\",\"children\":[{\"name\":\"Door\"}]}]") }),
                ("scenes/cave.u3d", new[] { ("cave.unity", "[{\"name\":\"Rock\"}]") }));
            string loaded = null;
            Main main = game.Boot(m =>
            {
                ((ResourceAsset)m.resource).downloadConfig.serverUrl = "http://127.0.0.1:1/";
                m.onSceneLoaded = name => loaded = name;
            });
            // Scenes are loaded only after the Lua main script has run and set started to 1.
            Assert.True(game.StepUntil(() => LuaManager.GetGlobal<int>("started") == 1));
            BaseRequest town = ResourceManager.LoadScene("Scenes/Town.unity");
            // A sync scene load finishes at once, but onSceneLoaded is only heard after the next
            // Step.
            Assert.True(town.isDone);
            game.Step();
            Assert.Equal("Town", loaded);
            Assert.Equal("Door", SceneManagerEx.FindGameObject("Gate/Door").name);

            // An additive load keeps the objects of Town alongside those of Cave.
            BaseRequest cave = ResourceManager.LoadSceneAsync("Scenes/Cave.unity", LoadSceneMode.Additive);
            Assert.True(game.StepUntil(() => cave.isDone));
            Assert.Equal("Cave", loaded);
            Assert.NotNull(GameObject.Find("Gate"));
            Assert.NotNull(GameObject.Find("Rock"));
            Assert.Equal(1f, cave.progress);
            // The Main component must still exist after both scene loads.
            Assert.True(main);
            Assert.True(ResourceManager.LoadScene("Scenes/None.unity").isError);
        }
    }

    [Fact]
    public void RawFilesInTheBundleFolderAndMemoryControl()
    {
        using (Game game = new Game())
        {
            // The raw files are installed empty and then overwritten below with their real content
            // in Persistent/Bundles.
            game.Install(("config/items.txt", new (string, string)[0]), ("config/wide.txt", new (string, string)[0]), ("ui/box.u3d", new[] { ("box.prefab", Box) }));
            game.Write("Persistent/Bundles/config/items.txt", "sword,shield");
            game.Write("Persistent/Bundles/config/wide.txt", System.Text.Encoding.Unicode.GetBytes("bow"));
            game.BootInstalled();
            Assert.True(ResourceManager.FileExists("config/items.txt"));
            Assert.False(ResourceManager.FileExists("config/none.txt"));
            Assert.Equal(1, ResourceManager.GetFileSize("config/items.txt"));
            Assert.Equal("sword,shield", System.Text.Encoding.UTF8.GetString(ResourceManager.LoadFile("config/items.txt")));
            Assert.Equal("sword,shield", ResourceManager.LoadFileText("config/items.txt"));
            // The wide file holds UTF-16 bytes, so it reads back correctly only when the matching
            // encoding is passed.
            Assert.Equal("bow", ResourceManager.LoadFileText("config/wide.txt", System.Text.Encoding.Unicode));
            Assert.Null(ResourceManager.LoadFile("config/none.txt"));
            // SaveFile writes under Persistent/Bundles, as the direct file reads below confirm.
            ResourceManager.SaveFile("config/saved.txt", "kept");
            ResourceManager.SaveFile("config/saved.bin", new byte[] { 1, 2 });
            Assert.Equal("kept", File.ReadAllText(game.root + "/Persistent/Bundles/config/saved.txt"));
            Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(game.root + "/Persistent/Bundles/config/saved.bin"));

            GameObject box = ResourceManager.Instantiate("UI/Box.prefab", null, true, 600);
            ResourceManager.Recycle(box);
            // ClearMemory destroys pooled recycled instances on the next Step, while the asset
            // task keeps its base reference.
            ResourceManager.ClearMemory();
            game.Step();
            Assert.False(box);
            Assert.Equal(1, Task("UI/Box.prefab").refCount);
            // A second ClearMemory, with nothing pooled or held, removes the asset task and its
            // bundle task together.
            ResourceManager.ClearMemory();
            Assert.Empty(AssetMananger.taskes);
            Assert.Empty(BundleManager.taskes);

            // The limit allows one load or instantiation per frame.
            ResourceManager.MaxLoadOrInstanceCount = 1;
            BaseRequest prefab = ResourceManager.LoadAsset("UI/Box.prefab", typeof(GameObject));
            InstantiateRequest[] requests = Enumerable.Range(0, 3).Select(i => ResourceManager.InstantiateAsync("UI/Box.prefab")).ToArray();
            // With the limit at 1, one instantiation completes now and one more on each later
            // Step.
            Assert.Equal(1, requests.Count(r => r.isDone));
            game.Step();
            Assert.Equal(2, requests.Count(r => r.isDone));
            BaseRequest first = ResourceManager.LoadAssetAsync("UI/Box/a.txt", typeof(TextAsset));
            BaseRequest second = ResourceManager.LoadAssetAsync("UI/Box/b.txt", typeof(TextAsset));
            // Under the limit the first load starts, and the second is neither loading nor done
            // while it waits for a free slot.
            Assert.True(first.isLoading);
            Assert.False(second.isLoading || second.isDone);
            // The limit is a static setting, so it is set back to 10 here.
            ResourceManager.MaxLoadOrInstanceCount = 10;
        }
    }

    [Fact]
    public void OutOfTheEditorLuaComesFromTheLuaBundle()
    {
        using (Game game = new Game("started = -1"))
        {
            // Outside the editor, Lua scripts come from lua.u3d, read from its assets/res/lua
            // entries with the .bytes extension.
            Application.isEditor = false;
            game.Install(("lua.u3d", new[]
            {
                ("assets/res/lua/main.bytes", "require 'game/hello'\nstarted = (started or 0) + 1"),
                ("assets/res/lua/game/hello.bytes", "hello = CS.Framework.ResourceManager.FileExists('lua.u3d') and 'bundle'"),
            }));
            game.BootInstalled();
            // The value "bundle" shows that the required module ran, and that FileExists sees
            // lua.u3d.
            Assert.Equal("bundle", LuaManager.GetGlobal<string>("hello"));
            Assert.True(Bundle("lua.u3d").isDone);
        }
    }

    [Fact]
    public void PackageModeLoadsTheManifestAndFindsBundlesInTheStreamingAssets()
    {
        using (Game game = new Game())
        {
            // Nothing is installed into Persistent, so Boot has only the StreamingAssets bundles
            // and falls into package mode.
            game.WriteBundle("Assets/StreamingAssets/Bundles/Bundles", ("assetbundlemanifest", "ui/panel.u3d:common.u3d\ncommon.u3d"));
            game.WriteBundle("Assets/StreamingAssets/Bundles/ui/panel.u3d", ("panel.prefab", Box));
            game.WriteBundle("Assets/StreamingAssets/Bundles/common.u3d", ("font.txt", "f"));
            game.Boot();
            Assert.Equal(ResourceMode.Package, ResourceAsset.instance.mode);
            Assert.Equal(new[] { "ui/panel.u3d", "common.u3d" }, BundleManager.manifest.GetAllAssetBundles());
            InstantiateRequest panel = ResourceManager.InstantiateAsync("UI/Panel.prefab");
            InstantiateRequest missing = ResourceManager.InstantiateAsync("UI/Panel.prefab");
            // A sub model that does not exist still completes the request, but gives a null
            // object.
            missing.subModel = "Nothing";
            Assert.True(game.StepUntil(() => panel.isDone && missing.isDone));
            Assert.NotNull(panel.gameObject.transform.Find("Lid"));
            Assert.Null(missing.gameObject);
            Assert.True(Bundle("common.u3d").isDone);
        }
    }

    [Fact]
    public void ModelsLoadUnderTheirParentWithBonesLayersAndTilt()
    {
        // The third bone name is empty, and the bone in that slot must come out null.
        const string Body = "{\"name\":\"Body\",\"children\":[{\"name\":\"Mesh\",\"components\":[{\"type\":\"SkinnedMeshRenderer\"},"
            + "{\"type\":\"SkinnedMeshRendererData\",\"fields\":{\"rootBoneName\":\"Pelvis\",\"boneNames\":[\"Spine\",\"Hand\",\"\"]}}]}]}";
        using (Game game = new Game())
        {
            game.Install(("role.u3d", new[] { ("body.prefab", Body), ("sword.prefab", Box) }));
            game.BootInstalled();
            GameObject rig = new GameObject("Rig");
            rig.SetActive(false);
            Transform hips = new GameObject("Hips").transform;
            hips.SetParent(rig.transform);
            new GameObject("Spine").transform.SetParent(hips);
            Transform hand = new GameObject("Grip").transform;
            hand.SetParent(hips);
            RoleBondData bonds = rig.AddComponent<RoleBondData>();
            // The root bone name Pelvis is expected to resolve to hips, the transform listed under
            // bond 1003, and the bone name Hand to the Grip transform.
            bonds.bonds = new[] { new RoleBondData.bondInfo { bondName = "1003", bondTrans = hips }, new RoleBondData.bondInfo { bondName = "Hand", bondTrans = hand } };
            rig.SetActive(true);

            // The callback receives the part name that was given to the constructor.
            SkinnedMeshModel body = new SkinnedMeshModel("body", rig.transform, (go, part) => Assert.Equal("body", part));
            body.Load("Role/Body.prefab");
            SkinnedMeshRenderer smr = body.modelObject.GetComponentInChildren<SkinnedMeshRenderer>();
            Assert.Same(rig.transform, body.modelObject.transform.parent);
            Assert.Same(hips, smr.rootBone);
            Assert.Equal(new[] { hips.Find("Spine"), hand, null }, smr.bones);

            GameObject loaded = null;
            GameModel hero = new GameModel("Hero", rig.transform, (go, name) => loaded = go);
            // A layer set before the load is applied to the loaded object's children as well.
            hero.SetLayer(5);
            hero.Load("Role/Sword.prefab");
            // The model keeps its own transform and parents what it loads under it.
            Assert.Same(hero.transform, loaded.transform.parent);
            Assert.Equal(5, loaded.transform.Find("Lid").gameObject.layer);

            GameObject sword = null;
            AttachmentModel attachment = new AttachmentModel(hand, go => sword = go);
            attachment.LoadAsync("Role/Sword.prefab");
            Assert.True(game.StepUntil(() => sword != null));
            // An attachment is tilted 45 degrees about z under the transform it is attached to.
            Assert.Equal(45f, sword.transform.localEulerAngles.z, 3);
            Assert.Same(hand, sword.transform.parent);

            AssetTask task = Task("Role/Sword.prefab");
            // Two live instances, from hero and attachment, give 3, because each instance adds one
            // to the base reference.
            Assert.Equal(3, task.refCount);
            hero.Destroy();
            game.Step();
            Assert.False(loaded);
            // Destroying hero removes its instance on the next Step and drops one reference.
            Assert.Equal(2, task.refCount);
        }
    }

    [Fact]
    public void SyncLoadsOfAsyncOnesFinishThemAndBundlesOutsideTheListsEndOrAreFoundUnderTheirMappedName()
    {
        using (Game game = new Game())
        {
            game.Install(("ui/panel.u3d", new[] { ("panel.prefab", Box) }), ("common.u3d", new[] { ("font.txt", "f") }),
                ("maps/far.u3d", new[] { ("far.txt", "x") }));
            game.WriteBundle("Persistent/Bundles/Bundles.v6", ("assetbundlemanifest", "ui/panel.u3d:common.u3d\ncommon.u3d\nmaps/far.u3d\nextra.u3d"));
            // An update to resource version 6 brought maps/far.u3d, stored under its mapped name.
            game.Write("Persistent/ewthdg.gkjh", "1.1.6.0");
            // Copies the persisted file as it stands into StreamingAssets before the v6 copy is
            // changed.
            game.Write("Assets/StreamingAssets/ksfagga.sljnfoa", File.ReadAllText(game.root + "/Persistent/ksfagga.sljnfoa"));
            game.Write("Persistent/ksfagga.sljnfoa.v6", File.ReadAllText(game.root + "/Persistent/ksfagga.sljnfoa")
                .Replace("maps/far.u3d|0|0123456789abcdef0123456789abcdef|1|5", "maps/far.u3d|0|00000000000000000000000000000006|" + new FileInfo(game.root + "/Persistent/Bundles/maps/far.u3d").Length + "|6"));
            game.Write("Assets/StreamingAssets/nosngamt.siofna", "maps/far.u3d|q7x2");
            // The bundle is moved to its mapped name with the .v6 suffix, so it no longer exists
            // under its plain path.
            File.Move(game.root + "/Persistent/Bundles/maps/far.u3d", game.root + "/Persistent/Bundles/q7x2.v6");
            game.BootInstalled();

            // With one load a frame the dependency waits, and the bundle and the asset with it.
            ResourceManager.MaxLoadOrInstanceCount = 1;
            BaseRequest bundle = ResourceManager.LoadBundleAsync("UI/Panel");
            BaseRequest async = ResourceManager.LoadAssetAsync("UI/Panel.prefab", typeof(GameObject));
            ResourceManager.MaxLoadOrInstanceCount = 10;
            Assert.False(bundle.isDone);
            // The sync load runs on another thread, and the 5 second wait keeps a hang from
            // blocking the test.
            System.Threading.Tasks.Task<BaseRequest> sync = System.Threading.Tasks.Task.Run(() => ResourceManager.LoadAsset("UI/Panel.prefab", typeof(GameObject)));
            Assert.True(sync.Wait(5000), "a sync load of an async one returns");
            Assert.Equal("Box", sync.Result.asset.name);
            // The sync load finishes the pending async bundle and asset requests instead of
            // loading a second copy.
            Assert.True(async.isDone && bundle.isDone);
            Assert.Equal(3, Bundle("ui/panel.u3d").refCount);
            Assert.Equal(2, Bundle("common.u3d").refCount);

            // File lookups by the plain name reach the stored mapped file.
            Assert.True(ResourceManager.FileExists("maps/far.u3d"));
            Assert.Equal(File.ReadAllBytes(game.root + "/Persistent/Bundles/q7x2.v6"), ResourceManager.LoadFile("maps/far.u3d"));
            BaseRequest far = ResourceManager.LoadBundleAsync("Maps/Far");
            BaseRequest extra = ResourceManager.LoadBundleAsync("extra");
            Assert.True(game.StepUntil(() => far.isDone && extra.isDone));
            Assert.True(((AssetBundle)far.res).Contains("far"));
            // The mapped file was found locally, so no download was started.
            Assert.Empty(BundlesFile.downloadTaskes);
            // extra.u3d is listed in the manifest but was never installed, so its load ends with
            // this error.
            Assert.Equal("file not exist", extra.error);
        }
    }
}
