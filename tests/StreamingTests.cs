/*
 * Exercises the streaming systems that follow the player. These cover scene objects loaded per map
 * block, either from a Resources prefab or from a pool of placed objects, and group fading driven
 * by a scene area. They also cover GPU grass batches per pass around the player's block and
 * terrain meshes built from a height map. A GpuGrassPlayer marks the player whose position drives
 * all of them; each test moves it and steps frames to see blocks load and unload. Static settings
 * such as the capture delta time and log handlers are restored in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DynamicScene;
using DynamicTerrain;
using Framework;
using GpuGrass;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

public class StreamingTests
{
    /// <summary>The main player: GpuGrassPlayer hands its transform to the grass, the streaming detector and CSMainPlayerAction.</summary>
    static Transform Player(float x, float z)
    {
        return Game.Place<GpuGrassPlayer>("Player", p => p.transform.position = new Vector3(x, 0, z)).transform;
    }

    /// <summary>
    /// Cell centres lie along x at 16 × id - 8, so id 1 is at x 8 and id 4 at x 56; y 1 is one unit
    /// above where each object stands.
    /// </summary>
    static Vector3 Center(int id) { return new Vector3(16 * id - 8, 1, 8); }

    /// <summary>Four 16-wide cells along x, one along z; object i (group 7) stands in the middle of cell i - 1.</summary>
    static SceneObjectsMap Map()
    {
        SceneObjectsMap map = ScriptableObject.CreateInstance<SceneObjectsMap>();
        map.mapSize = new Vector2Int(64, 16);
        map.BlockMap = new SceneObjectsMap.BlockObjectInfo[4];
        // Position is the bounds centre minus up, so object 2 stands at (24,0,8). Every object is
        // turned 90 degrees about y and doubled in size.
        for (int id = 1; id <= 4; id++)
        {
            map.BlockMap[id - 1] = new SceneObjectsMap.BlockObjectInfo();
            map.BlockMap[id - 1].infoList.Add(new SceneObjectsMap.DynamicObjectInfo
            {
                groupId = 7, objectId = id, boundsCenter = Center(id), position = Center(id) - Vector3.up,
                rotation = new Vector3(0, 90, 0), scale = Vector3.one * 2,
            });
        }
        return map;
    }

    static int[] Loaded(Example streaming)
    {
        // An object counts as loaded when its LoadPrefab is set, looked up by id and bounds
        // centre.
        return new[] { 1, 2, 3, 4 }.Where(id => streaming.FindSceneObjectByInfo(id, Center(id)).LoadPrefab != null).ToArray();
    }

    static GameObject Rock(string name)
    {
        GameObject rock = new GameObject(name);
        // A material with a null shader is enough for the renderer; the fading test reads it back
        // through .material.
        rock.AddComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null);
        return rock;
    }

    static Example PooledStreaming(params GameObject[] pool)
    {
        return Game.Place<Example>("Streaming", e =>
        {
            e.map = Map();
            // The pool serves group 7, the only group the map uses.
            e.staticObjects = new List<SceneObjectsMap.StaticObjects> { new SceneObjectsMap.StaticObjects { groupId = 7, list = pool.ToList() } };
        });
    }

    /// <summary>
    /// From (8,8) the player's cell and its neighbour are loaded, objects 1 and 2; from (56,8) only
    /// 3 and 4 are.
    /// </summary>
    [Fact]
    public void ADetectorMovingAcrossTheMapLoadsTheBlocksItEntersAndUnloadsThoseItLeavesThroughEachLoader()
    {
        using (Game game = new Game())
        {
            // Lazy: each object is an instance of the prefab at Resources/Scene/7.
            game.Write("Assets/Resources/Scene/7.prefab", "{\"name\":\"Tree\"}");
            // resPathFormat with group 7 gives the path Scene/7, so each object is a clone of
            // Tree.
            Example streaming = Game.Place<Example>("Streaming", e => { e.map = Map(); e.resPathFormat = "Scene/{0}"; });
            Transform player = Player(8, 8);
            game.Step();
            Assert.Equal(new[] { 1, 2 }, Loaded(streaming));
            GameObject tree = streaming.FindSceneObjectByInfo(2, Center(2)).LoadPrefab;
            Assert.Equal("Tree(Clone)", tree.name);
            Assert.Same(streaming.transform, tree.transform.parent);
            Assert.Equal(new Vector3(24, 0, 8), tree.transform.position);
            Assert.Equal(Vector3.one * 2, tree.transform.localScale);

            player.position = new Vector3(56, 0, 8);
            game.Step();
            Assert.Equal(new[] { 3, 4 }, Loaded(streaming));
            // Leaving cell 2 destroys its Tree, which Unity's overloaded == then reports as null.
            Assert.True(tree == null);
        }
        using (Game game = new Game())
        {
            // Hungry: a pool of two objects placed in the scene, handed on from the objects left behind.
            GameObject a = Rock("Rock A"), b = Rock("Rock B");
            Example streaming = PooledStreaming(a, b);
            // Placing the streaming component hides the pooled rocks until a block needs them.
            Assert.False(a.activeSelf);
            Transform player = Player(8, 8);
            game.Step();
            Assert.Equal(new[] { 1, 2 }, Loaded(streaming));
            player.position = new Vector3(56, 0, 8);
            game.Step();
            Assert.Equal(new[] { 3, 4 }, Loaded(streaming));
            GameObject[] shown = { streaming.FindSceneObjectByInfo(3, Center(3)).LoadPrefab, streaming.FindSceneObjectByInfo(4, Center(4)).LoadPrefab };
            // With only two rocks, the ones used for objects 1 and 2 are reused for 3 and 4,
            // active and moved to x 40 and 56.
            Assert.Equal(new[] { a, b }, shown.OrderBy(o => o.name));
            Assert.True(shown.All(o => o.activeSelf));
            Assert.Equal(new[] { 40f, 56f }, shown.Select(o => o.transform.position.x));
        }
    }

    [Fact]
    public void AHeroEnteringTheAreaFadesTheGroupsObjectsAndTheGroupStillHearsLaterLoads()
    {
        using (Game game = new Game())
        {
            // Each frame lasts a fixed 0.25 seconds, so six steps give 1.5 seconds of fading; the
            // static setting is reset in finally.
            Time.captureDeltaTime = 0.25f;
            try
            {
                PooledStreaming(Rock("Rock A"), Rock("Rock B"), Rock("Rock C"));
                Game.Place<SceneObjectGroupManager>("Groups", m => { });
                // The group names objects 1 and 3 by id and bounds centre; object 3 is not loaded
                // until the hero nears it.
                SceneObjectGroup group = Game.Place<SceneObjectGroup>("Rocks", g =>
                {
                    g.groupKey = "rocks";
                    g.sceneObjectIDList.Add(new SceneObjectGroup.SceneObjectParameter(1, Center(1)));
                    g.sceneObjectIDList.Add(new SceneObjectGroup.SceneObjectParameter(3, Center(3)));
                });
                List<int> heard = new List<int>();
                // Registered before object 3 exists, the listener must still hear its load.
                group.RegistOnObjectLoaded((g, o) => heard.Add(o.TargetInfo.Id));

                GameObject cave = new GameObject("Cave");
                cave.SetActive(false);
                cave.tag = "Player";
                cave.transform.position = new Vector3(24, 0, 8);
                // The cave's square covers x 20..28 and z 4..12 around (24,0,8), inside cell 2.
                cave.AddComponent<SceneArea>().points = new[] { new Vector2(-4, -4), new Vector2(-4, 4), new Vector2(4, 4), new Vector2(4, -4) };
                SceneFadeEvent fade = cave.AddComponent<SceneFadeEvent>();
                fade.referenceObjectGroupKey = "rocks";
                fade.srcBlendMode = BlendMode.SrcAlpha;
                fade.dstBlendMode = BlendMode.OneMinusSrcAlpha;
                fade.RenderQueue = 3000;
                cave.SetActive(true);

                Transform hero = Player(8, 8);
                hero.tag = "Player";
                // The area list is static, so it is cleared and only the hero is registered.
                SceneArea.ClearObjects();
                SceneArea.AddObject(hero);
                game.Step(2);

                // The hero walks into the cave; object 3 comes into view as it enters.
                hero.position = new Vector3(24, 0, 8);
                // At (24,8), cell 3 comes in reach and object 3 loads. The group's two rocks end
                // hidden at alpha 0, with the fade event's queue and blend values in their
                // material.
                game.Step(6);
                Assert.Contains(3, heard);
                GameObject[] rocks = group.GetGameObjects();
                Assert.Equal(2, rocks.Length);
                foreach (GameObject rock in rocks)
                {
                    Material m = rock.GetComponent<MeshRenderer>().material;
                    Assert.False(rock.activeSelf);
                    Assert.Equal(0f, m.color.a);
                    Assert.Equal(3000, m.renderQueue);
                    Assert.Equal((float)BlendMode.OneMinusSrcAlpha, m.GetFloat("_DstBlend"));
                }

                // Leaving the cave brings both rocks back, shown at full alpha.
                hero.position = new Vector3(8, 0, 8);
                game.Step(6);
                Assert.True(rocks.All(r => r.activeSelf && r.GetComponent<MeshRenderer>().material.color.a == 1f));
            }
            finally { Time.captureDeltaTime = 0f; }
        }
    }

    /// <summary>
    /// Marks a red pixel at (i,i) for each index, laying out one pass's grass.
    /// </summary>
    static Texture2D Paint(params int[] diagonal)
    {
        Texture2D map = new Texture2D(96, 96);
        foreach (int i in diagonal) map.SetPixel(i, i, Color.red);
        return map;
    }

    /// <summary>A 96×96 map of 16×16 blocks; pass 0 has grass at (2,2) and (40,40)..(42,42), pass 1 at (3,3).</summary>
    static GrassData Grass()
    {
        GrassData data = ScriptableObject.CreateInstance<GrassData>();
        data.mapSize = new Vector2Int(96, 96);
        data.blockSize = new Vector2Int(16, 16);
        data.meshConfigs = new[] { new GrassData.GrassMeshConfig { level = 0, mesh = new Mesh() }, new GrassData.GrassMeshConfig { level = 1, mesh = new Mesh() } };
        // YScale shows up as the blade's y scale of 0.5, and UVoffset as the _UVXStart each blade
        // gets.
        data.YScale = 0.5f;
        data.UVoffset = new[] { 0.25f };
        data.widthPool = new[] { new GrassData.WidthRandomConfig { width = 3, weight = 1 } };
        data.passConfigs = new[]
        {
            new GrassData.GrassPassConfig { mat = new Material((Shader)null), passMap = Paint(2, 40, 41, 42) },
            new GrassData.GrassPassConfig { mat = new Material((Shader)null), passMap = Paint(3) },
        };
        return data;
    }

    /// <summary>
    /// Copies a native matrix array into a list so assertions can compare it.
    /// </summary>
    static List<Matrix4x4> Items(Unity.Collections.NativeArray<Matrix4x4> a) { return Enumerable.Range(0, a.Length).Select(i => a[i]).ToList(); }

    /// <summary>
    /// Expected blade matrix: at the grass cell, turned -45 degrees about y, width cells wide and
    /// 0.5 high.
    /// </summary>
    static Matrix4x4 Blade(float x, float z, float width)
    {
        return Matrix4x4.TRS(new Vector3(x, 0, z), Quaternion.Euler(0, -45, 0), new Vector3(width, 0.5f, 1));
    }

    /// <summary>
    /// At (8,8) the player is in block 0, so grass at (2,2) and (3,3) is in reach but (40,40) is
    /// not.
    /// </summary>
    [Fact]
    public void GrassBlocksAroundThePlayerGetABatchPerPassWithTheirBladesAndFarBlocksAreDropped()
    {
        using (Game game = new Game())
        {
            GrassData data = Grass();
            Game.Place<GrassSceneData>("Grass", g => g.GrassDataInfo = data);
            Transform player = Player(8, 8);
            game.Step();
            List<BatchRendererGroup.Batch> batches = BatchRendererGroup.groups.Single().batches;
            Assert.Equal(new[] { data.passConfigs[0].mat, data.passConfigs[1].mat }, batches.Select(x => x.material));
            Assert.Equal(new[] { Blade(2, 2, 1) }, Items(batches[0].matrices));
            Assert.Equal(new[] { Blade(3, 3, 1) }, Items(batches[1].matrices));

            // Three blocks on, the ring holds (40,40) to (42,42) only: a blade two cells wide, then one.
            player.position = new Vector3(40, 0, 40);
            game.Step();
            // From block 2 the reach is blocks 1 to 3, x and z 16..64, which drops pass 1's (3,3)
            // and leaves one batch.
            BatchRendererGroup.Batch batch = batches.Single();
            Assert.Same(data.passConfigs[0].mat, batch.material);
            Assert.Equal(2, batch.instanceCount);
            Assert.Equal(new[] { Blade(40, 40, 2), Blade(42, 42, 1) }, Items(batch.matrices));
            // Each blade's UV scale equals its width, 2 then 1, while every start is UVoffset's
            // 0.25.
            Assert.Equal(new[] { 0.25f, 0.25f }, batch.properties.GetFloatArray("_UVXStart"));
            Assert.Equal(new[] { 2f, 1f }, batch.properties.GetFloatArray("_UVXScal"));
            // The bounds span the three blocks, 16..64 on x and z centred at 40, and 0..2 on y.
            Assert.Equal(new Bounds(new Vector3(40, 1, 40), new Vector3(48, 2, 48)), batch.bounds);

            // Lua picks the level of detail: the batch is rebuilt with that level's mesh.
            GrassSceneData.SetGrassMeshLevel(1);
            game.Step();
            // The level is static and is set back to 0 before asserting; the batch rebuilt in the
            // stepped frame still holds the level 1 mesh.
            GrassSceneData.SetGrassMeshLevel(0);
            Assert.Same(data.meshConfigs[1].mesh, batches.Single().mesh);
        }
    }

    [Fact]
    public void GrassWithoutDataStaysQuietAndDisablingAndEnablingRebuildsItsBatches()
    {
        using (Game game = new Game())
        {
            List<string> errors = new List<string>();
            // Exceptions logged while a GrassSceneData has no data are collected. The handler is
            // removed in finally because the log event is static.
            Application.LogCallback log = (text, stack, type) => { if (type == LogType.Exception) errors.Add(text); };
            Application.logMessageReceived += log;
            try
            {
                Game.Place<GrassSceneData>("No grass", g => { });
                GrassSceneData grass = Game.Place<GrassSceneData>("Grass", g => g.GrassDataInfo = Grass());
                Player(8, 8);
                game.Step();
                grass.enabled = false;
                game.Step();
                // Disabling removes the batch group entirely, and enabling rebuilds one batch per
                // pass.
                Assert.Empty(BatchRendererGroup.groups);
                grass.enabled = true;
                game.Step();
                Assert.Equal(2, BatchRendererGroup.groups.Single().GetNumBatches());
                Assert.Empty(errors);
            }
            finally { Application.logMessageReceived -= log; }
        }
    }

    /// <summary>
    /// A 64-square map of 16-square blocks with a 16 view builds every block that the view around
    /// the player touches.
    /// </summary>
    [Fact]
    public void TheTerrainAroundThePlayerTakesItsHeightsFromTheHeightMap()
    {
        using (Game game = new Game())
        {
            // Red grows with y: the height at (x, z) is z / 64 * 4 + 1 (sampled two pixels to the right).
            Texture2D heightMap = new Texture2D(64, 64);
            for (int y = 0; y < 64; y++)
                for (int x = 0; x < 64; x++)
                    heightMap.SetPixel(x, y, new Color(y / 64f, 0, 0));
            HeightMapData heights = ScriptableObject.CreateInstance<HeightMapData>();
            heights.heightMap = heightMap;
            heights.heightScale = 4;
            heights.heightOffset = 1;
            DynamicTerrain.TerrainData data = ScriptableObject.CreateInstance<DynamicTerrain.TerrainData>();
            data.mapSize = new Vector2Int(64, 64);
            data.bloackSize = new Vector2Int(16, 16);
            data.viewSize = new Vector2Int(16, 16);
            data.heightMapData = heights;
            data.mat = new Material((Shader)null);
            DynamicTerrain.DynamicTerrain terrain = Game.Place<DynamicTerrain.DynamicTerrain>("Terrain", t => t.terrainData = data);
            Transform player = Player(20, 20);
            game.Step();
            // From (20,20) the view spans 12..28 on each axis, touching blocks 0 and 1, so four
            // blocks are built.
            Assert.Equal(new[] { "Terrain_0_0", "Terrain_0_1", "Terrain_1_0", "Terrain_1_1" },
                Enumerable.Range(0, terrain.transform.childCount).Select(i => terrain.transform.GetChild(i).name).OrderBy(n => n));
            Transform block = terrain.transform.Find("Terrain_1_1");
            Assert.Same(data.mat, block.GetComponent<MeshRenderer>().sharedMaterial);
            Vector3[] vertices = block.GetComponent<MeshFilter>().sharedMesh.vertices;
            // Sixteen cells per side need 17 vertices per side. Index 4 × 17 + 4 is the vertex
            // four cells into block 1_1, at world (20,20), where the height is 20 / 64 × 4 + 1 =
            // 2.25.
            Assert.Equal(17 * 17, vertices.Length);
            Assert.Equal(new Vector3(20, 2.25f, 20), vertices[4 * 17 + 4]);

            player.position = new Vector3(56, 0, 56);
            game.Step();
            // From (56,56) the view spans 48..64, inside block 3 alone, so the other blocks are
            // removed.
            Assert.Equal("Terrain_3_3", terrain.transform.GetChild(0).name);
            Assert.Equal(1, terrain.transform.childCount);
        }
    }
}
