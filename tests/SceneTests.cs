/*
 * Drives scene behaviour through a booted or bare Game and checks the results. It covers polygon
 * areas that react to tagged objects by moving doors and calling Lua and C# handlers, Lua-driven
 * drawbridges and flag logos, outline and material swaps, shadows that follow ground heights,
 * flocking and fading animal groups, and animation speeds. Each test builds its GameObjects by
 * hand, often inactive so every component is configured before it is enabled. It then advances
 * frames with Step or StepUntil and reads the outcome. Static framework state such as registered
 * area objects, flag lists and the animal manager switch outlives a Game, so tests clear it before
 * use or reset it before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework;
using UnityEngine;
using Xunit;

public class SceneTests
{
    /// <summary>
    /// Runs a chunk in the shared Lua VM and hands back whatever it returns, so a test can read Lua
    /// results as objects.
    /// </summary>
    static object[] Lua(string chunk) { return LuaManager.lua.DoString(chunk); }

    /// <summary>Steps frames until this much game time has passed.</summary>
    static void Run(Game game, float seconds)
    {
        // The deadline is fixed from Time.time before stepping, so the wait measures game time
        // rather than a frame count.
        float end = Time.time + seconds;
        game.StepUntil(() => Time.time >= end, seconds + 5);
    }

    /// <summary>
    /// Adds a SkinnedMeshRenderer carrying the given materials; called with none, it leaves a
    /// renderer whose material array is empty.
    /// </summary>
    static SkinnedMeshRenderer Skin(GameObject go, params Material[] materials)
    {
        SkinnedMeshRenderer r = go.AddComponent<SkinnedMeshRenderer>();
        r.sharedMaterials = materials;
        return r;
    }

    /// <summary>
    /// The gate's square spans x 1..3 and z 1..3 around (2,0,2). The hero starts at x 10, outside
    /// it, then steps inside at (2.5,5,1.5) with a height the area ignores, and finally leaves at x
    /// 3.5.
    /// </summary>
    [Fact]
    public void AnObjectWithTheAreasTagEnteringAndLeavingMovesAndTurnsTheDoorAndCallsLuaByName()
    {
        using (Game game = new Game())
        {
            game.Boot();
            // Only the hero carries the Player tag that the gate shares. The Npc is registered
            // too, so its later move into the area shows that an untagged object triggers nothing.
            Lua(@"function OnGateEnter(t, arg) entered = t.name .. ':' .. arg end
                  function OnGateLeave(t, arg) left = t.name .. ':' .. arg end
                  hero = CS.UnityEngine.GameObject('Hero')
                  hero.tag = 'Player'
                  CS.Framework.SceneArea.ClearObjects()
                  CS.Framework.SceneArea.AddObject(hero.transform)
                  CS.Framework.SceneArea.AddObject(CS.UnityEngine.GameObject('Npc').transform)");
            Transform hero = GameObject.Find("Hero").transform;
            hero.position = new Vector3(10, 0, 0);
            Transform door = new GameObject("Door").transform;
            Transform leaf = new GameObject("Leaf").transform;
            List<string> events = new List<string>();

            GameObject gate = new GameObject("Gate");
            // The gate stays inactive until every component is configured, so each one starts with
            // its targets, speeds and handler names already set.
            gate.SetActive(false);
            gate.tag = "Player";
            gate.transform.position = new Vector3(2, 0, 2);
            gate.AddComponent<SceneArea>().points = new[] { new Vector2(-1, -1), new Vector2(-1, 1), new Vector2(1, 1), new Vector2(1, -1) };
            DoorMoveEvent move = gate.AddComponent<DoorMoveEvent>();
            move.moveTarget = door;
            move.to = new Vector3(0, 3, 0);
            move.moveSpeed = 10;
            DoorRotateEvent turn = gate.AddComponent<DoorRotateEvent>();
            turn.rotateTarget = leaf;
            turn.to = new Vector3(0, 90, 0);
            turn.rotateSpeed = 300;
            SceneAreaActionLua lua = gate.AddComponent<SceneAreaActionLua>();
            // Handlers are named as Lua globals and receive the entering transform and the
            // matching args string, giving 'Hero:open' and 'Hero:close'.
            lua.onEnter = "OnGateEnter";
            lua.onEnterArgs = "open";
            lua.onLeave = "OnGateLeave";
            lua.onLeaveArgs = "close";
            SceneAreaAction action = gate.AddComponent<SceneAreaAction>();
            // SceneAreaAction's C# event fires alongside the Lua handlers. No leave handler is set
            // on it, so the list must still hold one entry after the hero leaves.
            action.onEnter = new SceneAreaAction.SceneAreaEvent();
            action.onEnter.AddListener((t, arg) => events.Add(t.name + ":" + arg));
            action.onEnterArgs = "bell";
            gate.SetActive(true);

            // Three frames with the hero outside must not call the enter handler.
            game.Step(3);
            Assert.Null(LuaManager.GetGlobal<string>("entered"));
            hero.position = new Vector3(2.5f, 5, 1.5f);
            Assert.True(game.StepUntil(() => door.localPosition == new Vector3(0, 3, 0)));
            Assert.True(game.StepUntil(() => Mathf.Approximately(leaf.localEulerAngles.y, 90)));
            Assert.Equal("Hero:open", LuaManager.GetGlobal<string>("entered"));
            Assert.Equal(new[] { "Hero:bell" }, events);

            // The untagged Npc moves in while the hero steps out to x 3.5, yet the door and leaf
            // are expected back at their rest pose.
            GameObject.Find("Npc").transform.position = new Vector3(2, 0, 2);
            hero.position = new Vector3(3.5f, 0, 2);
            Assert.True(game.StepUntil(() => door.localPosition == Vector3.zero && leaf.localRotation == Quaternion.identity));
            Assert.Equal("Hero:close", LuaManager.GetGlobal<string>("left"));
            Assert.Single(events);
        }
    }

    /// <summary>
    /// Two drawbridge events are registered separately, so the single Lua call to
    /// SetDrawbridgeRotate is shown to turn every bridge, each to 45 degrees about x.
    /// </summary>
    [Fact]
    public void LuaLowersTheDrawbridgeAndPutsTheAllianceLogoOnEveryFlag()
    {
        using (Game game = new Game())
        {
            game.Boot();
            Transform bridge = new GameObject("Bridge").transform;
            Game.Place<DrawbridgeRotateEvent>("BridgeEvent", e => { e.rotateTarget = bridge; e.rotateSpeed = 200; });
            Transform other = new GameObject("OtherBridge").transform;
            Game.Place<DrawbridgeRotateEvent>("OtherBridgeEvent", e => { e.rotateTarget = other; e.rotateSpeed = 200; });
            GameObject flag = new GameObject("Flag");
            // The flag is built inactive so its child renderer and mesh UVs exist before FlagEvent
            // is enabled.
            flag.SetActive(false);
            GameObject cloth = new GameObject("smdimport");
            cloth.transform.SetParent(flag.transform, false);
            SkinnedMeshRenderer skin = Skin(cloth, new Material(Shader.Find("Scene/Flag")));
            skin.sharedMesh = new Mesh { uv = new[] { new Vector2(0.2f, 0.4f), new Vector2(0.8f, 0.4f), new Vector2(0.8f, 0.9f) } };
            flag.AddComponent<FlagEvent>();
            flag.SetActive(true);

            // Before Lua runs, three frames leave the bridge unturned.
            game.Step(3);
            Assert.Equal(Quaternion.identity, bridge.localRotation);
            Lua(@"CS.Framework.DrawbridgeEvent.SetDrawbridgeRotate()
                  local flags = CS.Framework.FlagMaterialChangeEvent
                  flags.SetWarAllianceTexture(CS.UnityEngine.Texture2D(100, 60))
                  flags.UpdateAllFlagMaterial()");
            // The test waits for IsEcptoma to clear and then expects both bridges at their end
            // angle.
            Assert.True(game.StepUntil(() => !DrawbridgeEvent.IsEcptoma));
            Assert.Equal(Quaternion.Euler(45, 0, 0), bridge.localRotation);
            Assert.Equal(Quaternion.Euler(45, 0, 0), other.localRotation);

            // A 100×60 logo lands in a 128×64 point-filtered atlas, the powers of two that hold
            // it. The flag's UVs span u 0.2..0.8 and v 0.4..0.9 and are stretched so their box
            // covers just the logo: u 0.2 maps to 0 and 0.8 to 100/128, while v 0.4 maps to 0 and
            // 0.9 to 60/64.
            Texture2D atlas = (Texture2D)skin.material.mainTexture;
            Assert.Equal((128, 64, FilterMode.Point), (atlas.width, atlas.height, atlas.filterMode));
            Vector2[] uv = skin.sharedMesh.uv;
            Assert.Equal(new Vector2(0, 0), uv[0]);
            Assert.Equal(new Vector2(100 / 128f, 0), uv[1]);
            Assert.Equal(new Vector2(100 / 128f, 60 / 64f), uv[2]);
            // Registered flags and the logo are static, so both are cleared for later tests.
            FlagMaterialChangeEvent.ClearFlags();
            FlagMaterialChangeEvent.m_logo = null;
        }
    }

    /// <summary>
    /// The hero has two body renderers, a wing renderer under Wing_01 and an Fx renderer with no
    /// materials. Only the two body renderers are expected to gain an outline, and the calls must
    /// get past the empty one without throwing.
    /// </summary>
    [Fact]
    public void LuaOutlinesAndTintsARoleThenRestoresItAndSwapsSceneMaterials()
    {
        using (Game game = new Game())
        {
            game.Boot();
            GameObject hero = new GameObject("Hero");
            SkinnedMeshRenderer root = Skin(hero, new Material(Shader.Find("FGQJ/Role/Body")));
            GameObject body = new GameObject("Body");
            body.transform.SetParent(hero.transform, false);
            SkinnedMeshRenderer bodySkin = Skin(body, new Material(Shader.Find("FGQJ/Role/Body")));
            GameObject wings = new GameObject("Wing_01");
            wings.transform.SetParent(hero.transform, false);
            GameObject wingMesh = new GameObject("Mesh");
            wingMesh.transform.SetParent(wings.transform, false);
            SkinnedMeshRenderer wingSkin = Skin(wingMesh, new Material(Shader.Find("FGQJ/Role/Wing")));
            GameObject empty = new GameObject("Fx");
            empty.transform.SetParent(hero.transform, false);
            Skin(empty);
            MeshRenderer wall = new GameObject("Wall").AddComponent<MeshRenderer>();
            wall.sharedMaterials = new[] { new Material(Shader.Find("Scene/Stone")) };

            // AttachOutLine is called twice with different colours and widths. The assertions
            // expect the first call's red and 0.02, with still two materials, so a second attach
            // leaves an existing outline alone. ColorToInt packs 255,0,0,128 as 0xFF000080, red in
            // the top byte and alpha in the lowest, and IntToColor turns that back into
            // (1,0,0,128/255).
            object[] r = Lua(@"local M, ColorEx = CS.Framework.MaterialChange, CS.Framework.ColorEx
                  local hero = CS.UnityEngine.GameObject.Find('Hero')
                  M.AttachOutLine(hero, CS.UnityEngine.Color(1, 0, 0, 1), 0.02)
                  M.AttachOutLine(hero, CS.UnityEngine.Color(0, 1, 0, 1), 0.05)
                  local red = ColorEx.ColorToInt(255, 0, 0, 128)
                  M.SetMaterialMainColor(hero, ColorEx.IntToColor(red))
                  local wall = CS.UnityEngine.GameObject.Find('Wall'):GetComponent(typeof(CS.UnityEngine.MeshRenderer))
                  local glow = CS.Framework.MaterialEx.CreateSharedMaterial('Scene/Glow')
                  M.AttachNewMaterial(wall, glow)
                  M.AttachNewMaterial(wall, CS.Framework.MaterialEx.CreateSharedMaterial('Scene/Glow'))
                  return red, wall.sharedMaterials.Length");
            // 0xFF000080 is above int's range, so Lua returns it as a negative number; the
            // expected value is the same bit pattern read as an int.
            Assert.Equal(unchecked((long)(int)0xFF000080), Convert.ToInt64(r[0]));
            // After two AttachNewMaterial calls, the wall holds only its Stone material and one
            // Glow material.
            Assert.Equal(2L, Convert.ToInt64(r[1]));
            Assert.Equal("Scene/Glow", wall.sharedMaterials[1].shader.name);
            foreach (SkinnedMeshRenderer s in new[] { root, bodySkin })
            {
                Material[] mats = s.sharedMaterials;
                Assert.Equal(2, mats.Length);
                Material outline = mats[1];
                Assert.Equal("FGQJ/Role/OutLine", outline.shader.name);
                // Outlines sit in render queue 3000 and take their colour and width from the
                // shader properties _OutLineColor and _OutLineFactor.
                Assert.Equal((Color.red, 0.02f, 3000), (outline.GetColor("_OutLineColor"), outline.GetFloat("_OutLineFactor"), outline.renderQueue));
                Assert.Equal(new Color(1, 0, 0, 128 / 255f), mats[0].color);
            }
            Assert.Single(wingSkin.sharedMaterials);

            // DisAttachOutLine drops the outline from each renderer, and ResetMaterialCount trims
            // the wall back to its first material, Stone.
            Lua(@"local M = CS.Framework.MaterialChange
                  M.DisAttachOutLine(CS.UnityEngine.GameObject.Find('Hero'))
                  M.ResetMaterialCount(CS.UnityEngine.GameObject.Find('Wall'):GetComponent(typeof(CS.UnityEngine.MeshRenderer)), 1)");
            Assert.Equal("FGQJ/Role/Body", root.sharedMaterials.Single().shader.name);
            Assert.Equal("FGQJ/Role/Body", bodySkin.sharedMaterials.Single().shader.name);
            Assert.Equal("Scene/Stone", wall.sharedMaterials.Single().shader.name);
        }
    }

    /// <summary>
    /// Minimal shader source written into a bundle: a Shadow pass with alpha blending and the
    /// _ShadowHeight property the test reads back.
    /// </summary>
    const string ShadowShader = @"Shader ""FGQJ/Role/RoleShadow"" {
        Properties { _ShadowCol (""Shadow Colour"", Color) = (0,0,0,0.5) _ShadowHeight (""Shadow Height"", Float) = 0 }
        SubShader { Pass { Name ""Base"" } Pass { Name ""Shadow"" Blend SrcAlpha OneMinusSrcAlpha } } }";

    /// <summary>
    /// Tile heights are stored as shorts and read back in hundredths: tile 0's 150 gives 1.5 and
    /// tile 1's 275 gives 2.75, whatever the hero's own y.
    /// </summary>
    [Fact]
    public void RoleMonsterAndMountShadowsFollowTheirTargetOverTheGroundHeights()
    {
        using (Game game = new Game())
        {
            // The shadow shader comes from a bundle so ShaderEx.Find can resolve it after Init.
            game.WriteBundle("shader.u3d", ("roleshadow.shader", ShadowShader));
            ShaderEx.Init(AssetBundle.LoadFromFile(game.root + "/shader.u3d"));
            Game.Place<SceneTileData>("Map", m => { m.width = 3; m.height = 1; m.tiles = new int[3]; m.heights = new short[] { 150, 275, -50 }; });
            Transform hero = new GameObject("Hero").transform;
            hero.position = new Vector3(0.5f, 0, 0.5f);
            Material body = new Material(Shader.Find("FGQJ/Role/Body"));

            // RoleShadow is given only the body material and is expected to add its own shadow
            // material, named RoleShadow, as a second slot.
            RoleShadow role = Game.Place<RoleShadow>("RoleShadow", c => Skin(c.gameObject, body));
            role.SetTarget(hero);
            Material monsterShadow = new Material(ShaderEx.Find("FGQJ/Role/RoleShadow"));
            // Both monsters share the one monsterShadow material instance.
            MonsterShadow monster = Game.Place<MonsterShadow>("MonsterShadow", c => { Skin(c.gameObject, body, monsterShadow); c.SetTarget(hero); });
            MonsterShadow sameKind = Game.Place<MonsterShadow>("SameKind", c => { Skin(c.gameObject, body, monsterShadow); c.SetTarget(hero); });
            MountShadow mount = Game.Place<MountShadow>("MountShadow", c =>
            {
                Skin(c.gameObject, new Material(ShaderEx.Find("FGQJ/Role/RoleShadow")));
                c.targetPosTrans = hero;
            });
            // The mount's material is read through .material, which gives this renderer's own
            // instance.
            Material mountShadow = mount.GetComponent<SkinnedMeshRenderer>().material;
            // Reads _ShadowHeight from the role, the first monster and the mount, in that order.
            Func<float[]> heights = () => new[] { role.shadowMat, monster.shadowMat, mountShadow }.Select(m => m.GetFloat("_ShadowHeight")).ToArray();

            game.Step(2);
            Assert.Equal("RoleShadow", role.GetComponent<SkinnedMeshRenderer>().sharedMaterials[1].name);
            Assert.Equal(new[] { 1.5f, 1.5f, 1.5f }, heights());
            hero.position = new Vector3(1.5f, 3, 0.5f);
            game.Step();
            Assert.Equal(new[] { 2.75f, 2.75f, 2.75f }, heights());
            hero.position = new Vector3(2.5f, 0, 0.5f);
            game.Step();
            // Over tile 2's -50, the mount follows to -0.5, but the role and monster stop at -0.4.
            Assert.Equal(new[] { -0.4f, -0.4f, -0.5f }, heights());

            // Once dead, the role and monster shadows keep sinking from -0.4, reaching -0.403
            // after two frames. sameKind, still alive, stays at -0.4, so the dying monster's
            // shadowMat is not the one sameKind reads.
            role.Alive = false;
            monster.Alive = false;
            game.Step(2);
            Assert.Equal(-0.403f, heights()[0], 4);
            Assert.Equal(-0.403f, heights()[1], 4);
            Assert.Equal(-0.4f, sameKind.shadowMat.GetFloat("_ShadowHeight"));
            // Pushed to -2.6, a dead role's shadow height is set to -100 on the next frame, and
            // its renderer keeps both materials.
            role.shadowMat.SetFloat("_ShadowHeight", -2.6f);
            game.Step();
            Assert.Equal(-100f, heights()[0]);
            Assert.Equal(2, role.GetComponent<SkinnedMeshRenderer>().sharedMaterials.Length);
        }
    }

    /// <summary>
    /// Six birds flock around the group at (0,5,0). The test checks their range and wandering, then
    /// flight from an Enemy-tagged object, then movement toward food once the disappear time is
    /// moved up.
    /// </summary>
    [Fact]
    public void AnAnimalGroupSpawnsItsAnimalsThatFlockInRangeFleeTheEnemyAndGoToFood()
    {
        using (Game game = new Game())
        {
            GameObject bird = new GameObject("Bird");
            // The prefab stays inactive; the group creates the six instances and parents them to
            // itself.
            bird.SetActive(false);
            GameObject mesh = new GameObject("Mesh");
            mesh.transform.SetParent(bird.transform, false);
            Skin(mesh, new Material(Shader.Find("Scene/Bird")));
            GameObject food = new GameObject("Food");
            food.transform.position = new Vector3(30, 0, 0);
            // The manager switch is static, so it is turned on before the group is placed and off
            // again at the end.
            AnimalManager.SetAnimalGroupState(true);
            AnimalGroup group = Game.Place<AnimalGroup>("Birds", g =>
            {
                g.transform.position = new Vector3(0, 5, 0);
                g.animalPrefab = new[] { bird };
                g.animalCount = 6;
                g.randomScale = new Vector2(0.8f, 1.2f);
                g.duration = 100; g.disappearStartTime = 50; g.disappearEndTime = 60; g.fadeTime = 0.2f;
                g.rangeXZ = 4; g.rangeY = 1;
                g.maxSpeed = 4; g.maxTurnSpeed = 360; g.maxAcceleration = 8;
                g.randWeight = 0.5f; g.minCD = 0.3f; g.maxCD = 0.6f;
                g.findFriendDis = 4; g.toFriendsCenterWeight = 0.3f; g.keepFriendDis = 1; g.keepFriendDisWeight = 2; g.keepFriendSpeedWeight = 0.3f;
                g.keepCreaterWeight = 2; g.keepCreaterWeightY = 2;
                g.foodTrans = new[] { food }; g.predationWeight = 12;
                g.enemyTag = "Enemy"; g.escapeDis = 6; g.escapeWeight = 20;
            });
            game.Step();
            List<Animal> animals = group.animalGroup;
            Assert.Equal(6, animals.Count);
            Assert.All(animals, a => Assert.Same(group.transform, a.transform.parent));
            Vector3[] start = animals.Select(a => a.transform.position).ToArray();
            // Average distance from the animals to a point; a rise means they moved away from it,
            // a fall that they came closer.
            Func<Vector3, float> mean = p => animals.Average(a => Vector3.Distance(a.transform.position, p));

            Run(game, 1);
            // The bound of 8 is twice rangeXZ. A move of over 1 unit by any bird shows they
            // wander, and alpha is still 1 well before disappearStartTime.
            Assert.All(animals, a => Assert.InRange(Vector3.Distance(a.transform.position, group.transform.position), 0, 8));
            Assert.Contains(animals, a => Vector3.Distance(a.transform.position, start[animals.IndexOf(a)]) > 1);
            Assert.Equal(1f, animals[0].GetComponentInChildren<SkinnedMeshRenderer>().material.color.a);

            GameObject enemy = new GameObject("Hawk") { tag = "Enemy" };
            // The hawk appears at the group centre; within one second the average distance to it
            // must grow by more than 1.5.
            enemy.transform.position = group.transform.position;
            float before = mean(enemy.transform.position);
            Run(game, 1);
            Assert.True(mean(enemy.transform.position) > before + 1.5f);
            UnityEngine.Object.DestroyImmediate(enemy);

            float far = mean(food.transform.position);
            // Moving disappearStartTime to 0 is expected to switch foodActive on, after which the
            // birds close more than 4 units on the food at x 30 within 1.5 seconds.
            group.disappearStartTime = 0;
            Run(game, 1.5f);
            Assert.True(group.foodActive);
            Assert.True(mean(food.transform.position) < far - 4);
            AnimalManager.SetAnimalGroupState(false);
            UnityEngine.Object.DestroyImmediate(group.gameObject);
        }
    }

    /// <summary>
    /// After one frame the control has applied its speed of 0.5 to every clip of the Animation.
    /// </summary>
    [Fact]
    public void SceneObjectsSetTheirAnimationSpeedAndRolesPlayPooledStateNames()
    {
        using (Game game = new Game())
        {
            AnimationClip clip = new AnimationClip();
            clip.SetCurve("", typeof(Transform), "localPosition.y", new AnimationCurve(new Keyframe(0, 0), new Keyframe(2, 1)));
            SceneObjectAnimationControl windmill = Game.Place<SceneObjectAnimationControl>("Windmill", c =>
            {
                Animation a = c.gameObject.AddComponent<Animation>();
                a.AddClip(clip, "turn");
                a.AddClip(clip, "idle");
                c.speed = 0.5f;
            });
            Animation anim = windmill.GetComponent<Animation>();
            game.Step();
            Assert.Equal(new[] { 0.5f, 0.5f }, new[] { anim["turn"].speed, anim["idle"].speed });

            // StringPool turns 'turn' into an int id; Play and GetState accept that id in place of
            // the name and reach the same state.
            int turn = StringPool.Add("turn");
            anim.Play(turn, 0.2f);
            Assert.True(anim.IsPlaying("turn"));
            Assert.Same(anim["turn"], anim.GetState(turn));
            // Asking for 1.5 on idle leaves its speed at 3. The call for walk, a clip the
            // Animation lacks, must pass without throwing.
            AnimationEx.PlayAnimationInSpeed(anim, "idle", 1.5f);
            AnimationEx.PlayAnimationInSpeed(anim, "walk", 1.5f);
            Assert.Equal(3f, anim["idle"].speed);
        }
    }

    /// <summary>
    /// The triangle sits at (10,0,0), turned 90 degrees about y and doubled in size. Local (2,0)
    /// lands at world (10,-4) and local (0,2) at (14,0) in x,z, so a point is inside when x ≥ 10, z
    /// ≤ 0 and (x - 10) - z ≤ 4. Thus (10.5,-1) at 1.5 and (13,-0.5) at 3.5 are in, (10.5,1) has z
    /// above 0, and (13.5,-3.5) reaches 7.
    /// </summary>
    [Fact]
    public void AnAreaTestsItsPolygonInItsOwnTurnedAndScaledFrameIgnoringHeight()
    {
        using (Game game = new Game())
        {
            SceneArea triangle = Game.Place<SceneArea>("Triangle", a =>
            {
                a.transform.position = new Vector3(10, 0, 0);
                a.transform.rotation = Quaternion.Euler(0, 90, 0);
                a.transform.localScale = new Vector3(2, 2, 2);
                a.points = new[] { new Vector2(0, 0), new Vector2(2, 0), new Vector2(0, 2) };
            });
            Assert.True(triangle.Contains(10.5f, -1));
            Assert.True(triangle.Contains(new Vector3(13, 50, -0.5f)));
            Assert.False(triangle.Contains(10.5f, 1));
            Assert.False(triangle.Contains(13.5f, -3.5f));
            // The diamond has no transform changes and holds |x| + |z| ≤ 1, so (0.4,0.4) at 0.8 is
            // in and (0.6,0.6) at 1.2 is out.
            SceneArea diamond = Game.Place<SceneArea>("Diamond", a =>
                a.points = new[] { new Vector2(0, -1), new Vector2(1, 0), new Vector2(0, 1), new Vector2(-1, 0) });
            Assert.True(diamond.Contains(0.4f, 0.4f));
            Assert.False(diamond.Contains(0.6f, 0.6f));
        }
    }

    /// <summary>
    /// With a 0.6 second cycle whose disappear window is 0.1 to 0.3, the fish hide and then return
    /// starting at alpha 0. SetAnimGroupHide keeps them hidden across cycles, and HideAnimGroup
    /// hides them at once.
    /// </summary>
    [Fact]
    public void AnAnimalGroupHidesItsAnimalsAtTheEndOfItsCycleAndBringsThemBackFadedUnlessHidden()
    {
        using (Game game = new Game())
        {
            GameObject fish = new GameObject("Fish");
            Skin(fish, new Material(Shader.Find("Scene/Fish")));
            AnimalManager.SetAnimalGroupState(true);
            AnimalGroup group = Game.Place<AnimalGroup>("Fishes", g =>
            {
                g.animalPrefab = new[] { fish };
                g.animalCount = 2;
                g.duration = 0.6f; g.disappearStartTime = 0.1f; g.disappearEndTime = 0.3f; g.fadeTime = 0.1f;
                // The fish prefab doubles as the food target.
                g.foodTrans = new[] { fish };
            });
            game.Step();
            Func<bool> shown = () => group.animalGroup.All(a => a.gameObject.activeSelf);
            Func<bool> hidden = () => group.animalGroup.All(a => !a.gameObject.activeSelf);
            Assert.True(shown());
            Assert.True(game.StepUntil(hidden));
            Assert.True(game.StepUntil(shown));
            Assert.Equal(0f, group.animalGroup[0].GetComponent<SkinnedMeshRenderer>().material.color.a);

            // While the hide flag is set, the animals stay hidden through half a second of
            // stepping.
            AnimalManager.SetAnimGroupHide(true);
            Assert.True(game.StepUntil(hidden));
            Run(game, 0.5f);
            Assert.True(hidden());
            AnimalManager.SetAnimGroupHide(false);
            Assert.True(game.StepUntil(shown));
            // HideAnimGroup hides them without waiting a frame; 0.2 seconds later, twice fadeTime,
            // the first fish is at full alpha.
            AnimalManager.HideAnimGroup();
            Assert.True(hidden());
            Run(game, 0.2f);
            Assert.Equal(1f, group.animalGroup[0].GetComponent<SkinnedMeshRenderer>().material.color.a);
            // Turning the static switch off deactivates the group object itself.
            AnimalManager.SetAnimalGroupState(false);
            Assert.False(group.gameObject.activeSelf);
            UnityEngine.Object.DestroyImmediate(group.gameObject);
        }
    }
}
