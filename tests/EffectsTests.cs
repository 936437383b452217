/*
 * Tests for the effect components, each run in its own World. Every test builds GameObjects with
 * Go and attaches components with Add, so that fields are in place before the components wake. It
 * then advances the player loop in frames of exactly dt seconds and checks transforms, meshes,
 * material and shader values, the draw commands recorded by the effect buffers, or the files the
 * exporters write. Some tests call Boot and drive components from Lua through Lua(). Several
 * values are static and outlive a test: Time.captureDeltaTime, the lists in Graphics, the buffer
 * singletons, the renderer asset's feature list and the random seed. World and Renderer reset or
 * guard those.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Framework;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using XftWeapon;
using Xunit;

/// <summary>Effect components as a prefab holds them, stepped by the player loop at a fixed frame time.</summary>
public class EffectsTests
{
    /// <summary>
    /// The fixed frame time, so twenty steps make one second. The expected positions and counts
    /// below are worked from it, for example 0.15 per frame when a path of length 3 is flown at t
    /// += dt.
    /// </summary>
    const float dt = 0.05f;

    /// <summary>A fresh world with frames of exactly dt seconds.</summary>
    sealed class World : IDisposable
    {
        /// <summary>
        /// Wraps one Game for a single test. Dispose puts captureDeltaTime back to 0 because it is
        /// static, so a later test that skips World does not inherit the fixed frame.
        /// </summary>
        public readonly Game game = new Game();
        /// <summary>
        /// captureDeltaTime is set before the first Step, so even that first frame is exactly dt
        /// long.
        /// </summary>
        public World() { Time.captureDeltaTime = dt; game.Step(); }
        public void Step(int frames = 1) { game.Step(frames); }
        public void Dispose() { Time.captureDeltaTime = 0f; game.Dispose(); }
    }

    /// <summary>
    /// Sets the world position after parenting with worldPositionStays false, so position is world
    /// space whatever the parent is.
    /// </summary>
    static GameObject Go(string name, Transform parent = null, Vector3 position = default(Vector3))
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.position = position;
        return go;
    }

    /// <summary>Adds a component to an inactive object, sets its fields as a scene would, then activates it.</summary>
    static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        // Unity runs Awake and OnEnable of a component added to an inactive object only when the
        // object is activated. The object is switched off, the fields are set, and then its
        // earlier active state is restored. An object that was inactive stays inactive, as the
        // orbs and missiles below do.
        bool active = go.activeSelf;
        go.SetActive(false);
        T c = go.AddComponent<T>();
        if (set != null) set(c);
        go.SetActive(active);
        return c;
    }

    static void Set(object target, string field, object value)
    {
        // Reaches private serialized fields such as m_Delay by name. GetField returns null for a
        // name it cannot find, so a misspelt field fails here with a NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Compares by Euclidean distance, so the tolerance bounds the whole error vector, not each
    /// axis.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f)
    {
        Assert.True(Vector3.Distance(expected, actual) <= tolerance, "expected " + expected + " got " + actual);
    }

    static Material Mat(string name) { return new Material(Shader.Find(name)); }

    /// <summary>
    /// Runs a chunk in the shared Lua state and returns whatever the chunk returns, in order.
    /// </summary>
    static object[] Lua(string chunk) { return LuaManager.lua.DoString(chunk); }

    [Fact]
    public void WeaponTrailBuildsItsRibbonThroughTheJobsAndFadesOut()
    {
        using (World w = new World())
        {
            // Start and End span the blade from y 0 to y 1 at the blade's position. Moving the
            // blade drags both points and makes the trail.
            GameObject blade = Go("Blade");
            Transform start = Go("Start", blade.transform).transform;
            Transform end = Go("End", blade.transform, new Vector3(0, 1, 0)).transform;
            Material look = Mat("Trail");
            look.SetColor("_TintColor", new Color(1, 1, 1, 0.8f));
            XWeaponTrail trail = Add<XWeaponTrail>(Go("Trail", blade.transform), t =>
            {
                t.PointStart = start;
                t.PointEnd = end;
                t.MaxFrame = 4;
                t.Granularity = 10;
                t.MyMaterial = look;
            });

            Mesh mesh = null;
            // The blade steps 0.1 along x each frame. Single() asserts that each frame draws
            // exactly one mesh, and the last one drawn is kept for the checks.
            for (int i = 0; i < 8; i++)
            {
                blade.transform.position = new Vector3(0.1f * i, 0, 0);
                w.Step();
                mesh = Graphics.drawn.Single().Key;
            }
            // Head at the blade's middle, one vertex on each side at half the blade's length; the tail
            // trails back over the last frames (two steps of 0.1, the newest frame is doubled).
            Vector3[] v = mesh.vertices;
            // Ten rows of three vertices (top, middle, bottom) make 30 vertices. Nine gaps between
            // rows, with four triangles of three indices each, make 9 * 12 indices. After frame 7
            // the blade is at x 0.7, so the head row sits at 0.7 and the last row's middle vertex
            // v[28] is about 0.18 behind it.
            Assert.Equal(30, v.Length);
            Assert.Equal(9 * 12, mesh.triangles.Length);
            Near(new Vector3(0.7f, 1, 0), v[0]);
            Near(new Vector3(0.7f, 0.5f, 0), v[1]);
            Near(new Vector3(0.7f, 0, 0), v[2]);
            Near(new Vector3(0.7f - 0.02f, 0.5f, 0), v[4], 0.01f);
            Near(new Vector3(0.7f - 0.18f, 0.5f, 0), v[28], 0.015f);

            // From here the blade keeps moving by 0.1 a frame. span is the distance from the
            // blade's x back to the tail's middle vertex. It must never grow, and the tint alpha,
            // starting at the material's 0.8, must fall each frame until the object turns itself
            // off.
            trail.StopSmoothly(0.2f);
            float fullSpan = 0.7f - v[28].x, lastSpan = fullSpan, alpha = 0.8f;
            for (int i = 8; trail.gameObject.activeSelf; i++)
            {
                // Stops a fade that never ends after twelve frames instead of looping forever.
                Assert.True(i < 20, "the trail never faded out");
                blade.transform.position = new Vector3(0.1f * i, 0, 0);
                w.Step();
                // A frame that draws nothing has no mesh to measure and is skipped.
                if (Graphics.drawn.Count == 0) continue;
                var draw = Graphics.drawn.Single();
                float span = 0.1f * i - draw.Key.vertices[28].x;
                Assert.True(span < lastSpan + 1e-4f, "the ribbon did not shorten");
                float a = draw.Value.GetColor("_TintColor").a;
                Assert.True(a < alpha || !trail.gameObject.activeSelf);
                lastSpan = span;
                alpha = a;
            }
            // When the trail is gone, the ribbon has lost more than half its length, its alpha is
            // exactly 0 and its index is -1. Two further frames then draw nothing at all.
            Assert.True(lastSpan < fullSpan / 2);
            Assert.Equal(0f, alpha);
            Assert.Equal(-1, trail.index);
            w.Step(2);
            Assert.Empty(Graphics.drawn);
        }
    }

    [Fact]
    public void MonsterFliesItsCatmullRomPathAndSwitchesItsTrail()
    {
        using (World w = new World())
        {
            // An open path: evenly spaced points on a line give an even pace to the very end.
            GameObject[] line = Enumerable.Range(0, 4).Select(i => Go("P" + i, null, new Vector3(0, 0, i))).ToArray();
            // The trail hangs from the monster, so switching the trail's object on or off is
            // visible as trailGo.activeSelf.
            GameObject monster = Go("Monster");
            GameObject trailGo = Go("Trail", monster.transform);
            Add<XWeaponTrail>(trailGo, t =>
            {
                t.PointStart = Go("S", monster.transform).transform;
                t.PointEnd = Go("E", monster.transform, Vector3.up).transform;
                t.MyMaterial = Mat("Trail");
            });
            MonsterFlyEffect fly = Add<MonsterFlyEffect>(Go("Fly"), f => { f.points = line; f.part = 5; f.speed = 1; f.trans = monster.transform; });
            // The manager gets the single fly effect and the same value for both ends of
            // randomTimeInit.
            Add<MonsterFlyEffectManager>(Go("Flies"), m => { m.monsterFlyEffects = new[] { fly }; m.randomTimeInit = new Vector2(100, 100); });

            // The first step starts the flight. Each later step records the monster's z, and the
            // assertion each frame keeps it on the z axis.
            w.Step();
            List<float> zs = new List<float>();
            for (int i = 0; i < 30 && trailGo.activeSelf; i++)
            {
                w.Step();
                Near(new Vector3(0, 0, monster.transform.position.z), monster.transform.position);
                zs.Add(monster.transform.position.z);
            }
            // 0, 0.15, ... 2.85 (t = 0.95), then back to the start with the trail off.
            Assert.Equal(21, zs.Count);
            for (int i = 0; i < 20; i++) Assert.Equal(3 * dt * i, zs[i], 3);
            Assert.Equal(0f, zs[20]);
            Assert.False(trailGo.activeSelf);

            // A closed path (its last point is its first) passes each point.
            fly.gameObject.SetActive(false);
            // The first and last points are the same, which makes the path closed.
            Vector3[] loop = { Vector3.zero, new Vector3(3, 0, 0), new Vector3(3, 0, 3), Vector3.zero };
            for (int i = 0; i < 4; i++) line[i].transform.position = loop[i];
            fly.part = 3;
            // With part 3 and this speed, one section between two points takes two frames. The
            // seven samples at[0]..at[6] land on a point every even frame.
            fly.speed = 1 / (6 * dt);
            fly.gameObject.SetActive(true);
            fly.SetTrail(true);
            List<Vector3> at = new List<Vector3>();
            for (int i = 0; i <= 6; i++) { w.Step(); at.Add(monster.transform.position); }
            Near(loop[0], at[0]);
            Near(loop[1], at[2]);
            Near(loop[2], at[4]);
            // Halfway through the first and the last section: each end wraps onto the other side of
            // the loop ((-a + 9b + 9c - d) / 16 over the four points around it).
            Near(new Vector3(21, 0, -6) / 16, at[1]);
            // at[1] is halfway from (0,0,0) to (3,0,0). The point before the first wraps to
            // (3,0,3), so -(3,0,3) + 0 + 9(3,0,0) - (3,0,3) = (21,0,-6). at[5] is halfway from
            // (3,0,3) to (0,0,0). The point after the last wraps to (3,0,0), so -(3,0,0) +
            // 9(3,0,3) + 0 - (3,0,0) = (21,0,27). Both sums are divided by 16.
            Near(new Vector3(21, 0, 27) / 16, at[5]);
        }
    }

    /// <summary>The centre of the circle through the origin and two points (x, z of local positions).</summary>
    static float OrbitAngle(Vector3 p1, Vector3 p2)
    {
        // A circle through the origin has a centre c with c·p = |p|²/2 for each point p on it. r1
        // and r2 are those right-hand sides in x and z, and the pair is solved by Cramer's rule
        // with det. The angle of the centre comes back in 0..360 degrees. Points in line with the
        // origin make det zero.
        float r1 = (p1.x * p1.x + p1.z * p1.z) / 2, r2 = (p2.x * p2.x + p2.z * p2.z) / 2, det = p1.x * p2.z - p1.z * p2.x;
        float cx = (r1 * p2.z - r2 * p1.z) / det, cz = (p1.x * r2 - p2.x * r1) / det;
        return (Mathf.Atan2(cz, cx) * Mathf.Rad2Deg + 360f) % 360f;
    }

    [Fact]
    public void HomingOrbsAndMissilesReachTheirTargetAndCallBackOnce()
    {
        using (World w = new World())
        {
            // A fixed seed makes the random parts of the curves the same on every run.
            UnityEngine.Random.InitState(7);
            Transform target = Go("Target", null, new Vector3(8, 0, 0)).transform;
            GameObject orbs = Go("Orbs");
            ShengLingCurve[] orbList = Enumerable.Range(0, 3).Select(i =>
            {
                GameObject go = Go("Orb" + i, orbs.transform);
                go.SetActive(false);
                return Add<ShengLingCurve>(go, c => c.transObj = Go("Ball", go.transform).transform);
            }).ToArray();
            ShengLingCurveManager orbManager = Add<ShengLingCurveManager>(orbs, m => m.curvelist = orbList);

            GameObject missiles = Go("Missiles");
            XingYunHuoLianDanDao[] missileList = Enumerable.Range(0, 4).Select(i =>
            {
                GameObject go = Go("Missile" + i, missiles.transform);
                go.SetActive(false);
                return Add<XingYunHuoLianDanDao>(go, c => { c.transObj = Go("Ball", go.transform).transform; c.useBeizer = true; });
            }).ToArray();
            XingYunHuoLianManager missileManager = Add<XingYunHuoLianManager>(missiles, m => m.curvelist = missileList);

            int orbCalls = 0, missileCalls = 0;
            // Both calls count their callbacks, so the test can check that three orbs and four
            // missiles still report only once per call.
            orbManager.PlayEffect(target, () => orbCalls++);
            missileManager.PlayEffectPos(new Vector3(0, 0, 10), () => missileCalls++);

            // The missiles circle centres spread evenly around them: 0, 90, 180 and 270 degrees.
            w.Step(3);
            // The local ball positions are taken after three frames and again after three more.
            // Each missile's circle centre is worked out from those two points and the origin.
            Vector3[] p1 = missileList.Select(m => m.transObj.localPosition).ToArray();
            w.Step(3);
            // The difference from 90 * i is folded into -180..180 before the check. For example an
            // angle of 359.8 for missile 0 gives (359.8 + 540) % 360 - 180 = -0.2, which passes.
            for (int i = 0; i < 4; i++)
                Assert.True(Math.Abs((OrbitAngle(p1[i], missileList[i].transObj.localPosition) - 90f * i + 540f) % 360f - 180f) < 0.5f);

            // Orbs must come within 0.5 of a point 2 above the target. Missiles are judged only on
            // x and z around (0, 10), whatever their height.
            Func<bool> arrived = () =>
                orbList.All(o => Vector3.Distance(o.transObj.position, new Vector3(8, 2, 0)) < 0.5f) &&
                missileList.All(m => new Vector2(m.transObj.position.x, m.transObj.position.z - 10).magnitude <= 0.5f);
            // Up to 400 frames (20 seconds) are allowed for all of them to arrive.
            for (int i = 0; i < 400 && !arrived(); i++) w.Step();
            Assert.True(arrived());
            // Five more frames make sure a callback is not raised again after arrival.
            w.Step(5);
            Assert.Equal(1, orbCalls);
            Assert.Equal(1, missileCalls);
        }
    }

    [Fact]
    public void BeamsFollowTheirTransforms()
    {
        using (World w = new World())
        {
            // Boot is needed before Lua can reach CS types. The frame time is set again afterwards
            // so the later steps are exactly dt long.
            w.game.Boot();
            Time.captureDeltaTime = dt;
            // From Lua: a line between two transforms, each point cast back toward the start; the
            // first meets a box on the way, the second nothing and so ends at the end transform.
            Go("Start");
            Go("End", null, new Vector3(0, 0, 10));
            // A unit box at z 5 has its near face toward the end at z 5.5, which is where the
            // first beam point stops.
            Add<BoxCollider>(Go("Wall", null, new Vector3(0, 0, 5)));
            GameObject beam = Go("Beam");
            beam.AddComponent<LineRenderer>().positionCount = 2;
            Add<EffectLineRendererCommon>(beam, e =>
            {
                e.randomOffsetMin = new[] { new Vector3(0, 0, 10), new Vector3(3, 0, 10) };
                e.randomOffsetMax = new[] { new Vector3(0, 0, 12), new Vector3(3, 0, 12) };
                e.updateTime = 0.2f;
            });
            Lua(@"local find = CS.UnityEngine.GameObject.Find
                  local beam = find('Beam'):GetComponent(typeof(CS.Framework.EffectLineRendererCommon))
                  beam:PlayEffect(find('End').transform, find('Start').transform)");
            w.Step(6);
            LineRenderer line = beam.GetComponent<LineRenderer>();
            // The first point's random offset lies on the z axis, so its cast back hits the box
            // face at z 5.5. The second point's offset is 3 to the side, misses the box and ends
            // at the end transform.
            Near(new Vector3(0, 0, 5.5f), line.GetPosition(0));
            Near(new Vector3(0, 0, 10), line.GetPosition(1));

            // A Bezier arc from each hand to the target, its control point above the start.
            Transform left = Go("Left", null, new Vector3(-1, 0, 0)).transform, right = Go("Right", null, new Vector3(1, 0, 0)).transform;
            Transform hands = Go("Hands").transform, handsR = Go("HandsR").transform;
            // The arc sits under hands, which is the manager's left-hand parent, so it draws from
            // the left hand.
            LineRenderer arc = Go("Arc", hands).AddComponent<LineRenderer>();
            Add<EffectLineRendererBezier>(arc.gameObject, b => { b.splitPoint = 4; b.controllPoint = new Vector3(0, 4, 0); });
            Transform targetFx = Go("TargetFx").transform;
            EffectLineRendererBezierManager arcs = Add<EffectLineRendererBezierManager>(Go("Arcs"), m =>
            {
                m.leftHandTransParent = hands;
                m.rightHandTransParent = handsR;
                m.targetEffect = targetFx;
            });
            Transform to = Go("To", null, new Vector3(-1, 0, 8)).transform;
            // Three points are blended: the left hand at (-1,0,0), a control 4 above it at
            // (-1,4,0), and the target at (-1,0,8). With splitPoint 4 there are five points, t =
            // 0, 0.25 .. 1. Point 2 is t = 0.5: 0.25 * start + 0.5 * control + 0.25 * end = (-1,
            // 2, 2).
            arcs.InitEffect(left, right, to);
            w.Step(2);
            Assert.Equal(5, arc.positionCount);
            Near(left.position, arc.GetPosition(0));
            Near(new Vector3(-1, 2, 2), arc.GetPosition(2));
            Near(to.position, arc.GetPosition(4));
            Near(to.position, targetFx.position);

            // The palm-thunder line rises to ymax (which shrinks with distance) and lands on the target.
            LineRenderer big = Go("Big").AddComponent<LineRenderer>(), small = Go("Small").AddComponent<LineRenderer>();
            // Both lines have ten points, so the nine gaps over 4.5 units put point 3 at x 1.5.
            big.positionCount = small.positionCount = 10;
            GameObject ball = Go("Ball");
            BulletZhangXinLeiEffect thunder = Add<BulletZhangXinLeiEffect>(Go("Thunder"), t =>
            {
                t.renderBig = new[] { big };
                t.renderSmall = new[] { small };
                t.randomBig = 0;
                t.targetBall = ball;
                t.startTrans = Go("DefaultStart").transform;
                t.endTrans = Go("DefaultEnd").transform;
            });
            // Null transforms with explicit positions: the line runs from the origin to (4.5,0,0),
            // and the ball lands on the end.
            thunder.InitEffect(null, null, Vector3.zero, new Vector3(4.5f, 0, 0));
            w.Step();
            Near(Vector3.zero, big.GetPosition(0));
            Near(new Vector3(1.5f, 1f, 0), big.GetPosition(3));
            Near(new Vector3(4.5f, 0, 0), big.GetPosition(9));
            Near(new Vector3(4.5f, 0, 0), ball.transform.position);
            // The small line stays close to the big one: at point 5 no further apart than the
            // length of (0.5,0.5,0.5).
            Assert.True(Vector3.Distance(big.GetPosition(5), small.GetPosition(5)) <= 0.5f * Mathf.Sqrt(3) + 1e-4f);
        }
    }

    /// <summary>The main camera, and the project's renderer asset listing the effect feature.</summary>
    static void Renderer()
    {
        // The effect feature and the portrait need a camera tagged MainCamera.
        GameObject cam = Go("Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        List<ScriptableRendererFeature> features = UniversalRenderPipeline.asset.scriptableRendererData.rendererFeatures;
        // The renderer asset is shared by all tests, so the feature is added only when none is
        // there yet, which keeps a single copy.
        if (!features.OfType<EffectRenderFeature>().Any()) features.Add(ScriptableObject.CreateInstance<EffectRenderFeature>());
    }

    static KeyValuePair<Matrix4x4[], MaterialPropertyBlock> Drawn(UnityEngine.Rendering.CommandBuffer buffer, string mesh)
    {
        // Each DrawMeshInstanced command has a matching entry in buffer.instanced, in the same
        // order. The index of the wanted command among those commands picks its matrices and
        // property block. For example, with [Clear, DrawMeshInstanced thorn, DrawMeshInstanced
        // spike], spike is at i = 2 with one draw before it, so instanced[1] is returned.
        int i = buffer.commands.FindIndex(c => c.StartsWith("DrawMeshInstanced " + mesh + " "));
        Assert.True(i >= 0, mesh + " not drawn");
        return buffer.instanced[buffer.commands.Take(i).Count(c => c.StartsWith("DrawMeshInstanced"))];
    }

    [Fact]
    public void InstancedEffectsRecordTheirDrawsForTheRenderer()
    {
        using (World w = new World())
        {
            w.game.Boot();
            Time.captureDeltaTime = dt;
            // Registers the camera and the render feature that executes the effect buffers into
            // Graphics.executed.
            Renderer();

            // After-images of the spinning weapon, started from Lua with a callback. The first image
            // waits longer than the play lasts, the second follows the weapon at once.
            GameObject owner = Go("Owner", null, new Vector3(5, 0, 5));
            GameObject model = Go("Axe", owner.transform);
            model.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = "axe", subMeshCount = 2 };
            model.AddComponent<MeshRenderer>().sharedMaterial = Mat("Weapon");
            // Two after-images. The first waits 10 seconds, longer than the whole test, and the
            // second has passAlpha 0.25 and no delay.
            Add<EffectPiLiXuanFengWeapon>(owner, e =>
            {
                e.rotateObject = model;
                e.radius = 2;
                e.propertyInfo = new[] { new PiLiXuanFengInspectorInfo { delayTime = 10 }, new PiLiXuanFengInspectorInfo { passAlpha = 0.25f } };
            });
            // The callback counts into a Lua global, and the test reads it back later.
            Lua(@"local owner = CS.UnityEngine.GameObject.Find('Owner')
                  owner:GetComponent(typeof(CS.Framework.EffectPiLiXuanFengWeapon)):Play(5, 1, function() axeDone = (axeDone or 0) + 1 end)");

            // Thorns converging on a pivot, sky-city billboards and grass at interaction points.
            Add<EffectXiFengCi>(Go("Thorns"), e => { e.mesh = new Mesh { name = "thorn" }; e.totalCount = 4; e.initPerFrame = 2; });
            Add<EffectXiFengCi>(Go("Spikes"), e => { e.mesh = new Mesh { name = "spike" }; e.totalCount = 4; e.initPerFrame = 2; });
            Transform[] stars = { Go("Star0", null, new Vector3(0, 9, 0)).transform, Go("Star1", null, new Vector3(3, 9, 0)).transform };
            Add<EffectTianKongZhiCheng>(Go("Sky"), e =>
            {
                e.mesh = new Mesh { name = "sky" };
                e.instances = stars;
                e.property.propertyColor = new List<Vector4> { new Vector4(1, 0, 0, 1), new Vector4(0, 1, 0, 1) };
            });
            GameObject grass = Go("Grass");
            grass.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = "grass" };
            Add<EffectGrassParticle>(grass, g => g.meshFilter = grass.GetComponent<MeshFilter>());
            Transform[] feet = { Go("Foot0", null, new Vector3(1, 0, 2)).transform, Go("Foot1", null, new Vector3(3, 0, 4)).transform };
            Add<EffectGrassPosSyn>(Go("Feet"), s => s.transList = feet);

            // In Graphics.executed the last number of a DrawMeshInstanced line follows the number
            // of instances: two feet give "grass 0 2" and none give "grass 0 0". Here the axe
            // draws one instance of submesh 0, nothing of submesh 1, and the one image drawn is
            // the second.
            w.Step(3);
            Assert.Contains("DrawMeshInstanced axe 0 1", Graphics.executed);
            Assert.DoesNotContain(Graphics.executed, c => c.StartsWith("DrawMeshInstanced axe 1"));
            var axe = Drawn(PiLiXuanFengEffectBuffer.Instance.commandBuffer, "axe");
            Assert.Equal(new[] { 0.75f }, axe.Value.GetFloatArray("_EffectAlpha"));
            // The image is drawn radius 2 away from the owner.
            Assert.Equal(2f, Vector3.Distance(owner.transform.position, axe.Key[0].GetColumn(3)), 3);

            // One buffer serves both thorn effects, one command each.
            Assert.Equal(2, EffectXiFengCiBuffer.Instance.commandBuffer.commands.Count);
            var thorns = Drawn(EffectXiFengCiBuffer.Instance.commandBuffer, "thorn");
            Assert.Equal(4, thorns.Key.Length);
            // Four thorns are drawn, but after three frames only two are visible.
            Assert.Equal(new[] { 1f, 1f, 0f, 0f }, thorns.Value.GetFloatArray("_EffectAlpha"));
            Assert.True(thorns.Value.GetVectorArray("_Pos")[0].z > 0);

            // The sky billboards use the stars' own matrices and colours in order, so index 1 is
            // the green of the second star.
            var sky = Drawn(EffectCommonBuffer.Instance.commandBuffer, "sky");
            Assert.Equal(stars.Select(t => t.localToWorldMatrix), sky.Key);
            Assert.Equal(new Vector4(0, 1, 0, 1), sky.Value.GetVectorArray("_Color")[1]);
            Assert.Contains("DrawMeshInstanced grass 0 2", Graphics.executed);
            var blades = Drawn(EffectCommonBuffer.Instance.commandBuffer, "grass");
            Near(feet[1].position, blades.Key[1].GetColumn(3));

            // The weapon stops after its duration and calls back once; the thorns all reach the pivot.
            w.Step(30);
            Assert.Equal(1, LuaManager.GetGlobal<int>("axeDone"));
            Assert.Contains("DrawMeshInstanced axe 0 0", Graphics.executed);
            Assert.Equal(new[] { 0f, 0f, 0f, 0f }, Drawn(EffectXiFengCiBuffer.Instance.commandBuffer, "thorn").Value.GetFloatArray("_EffectAlpha"));

            // Turning effects off removes the sky and thorn draws completely. The grass is still
            // drawn, but with no feet left it has zero instances.
            GameObject.Find("Thorns").SetActive(false);
            GameObject.Find("Sky").SetActive(false);
            GameObject.Find("Feet").SetActive(false);
            w.Step();
            Assert.DoesNotContain(Graphics.executed, c => c.Contains("thorn") || c.Contains("sky"));
            Assert.Contains("DrawMeshInstanced grass 0 0", Graphics.executed);
        }
    }

    /// <summary>
    /// Smoothstep. Keyframes built from just time and value have flat tangents, so a curve through
    /// (0,0) and (1,1) evaluates to t²(3 - 2t) and not to t. Ease(0.5) is 0.5.
    /// </summary>
    static float Ease(float t) { return t * t * (3 - 2 * t); }

    [Fact]
    public void CustomPlayDrivesMaterialValuesAndTransformsFromTheirCurves()
    {
        using (World w = new World())
        {
            // Material values: hidden through the delay, then init + curve(t) and the colour times the
            // gradient, and hidden again once the lifetime ends (no loop).
            GameObject quad = Go("Quad");
            // The renderer starts enabled. CustomPlayEffects must turn it off at once and keep it
            // off through the delay.
            MeshRenderer renderer = quad.AddComponent<MeshRenderer>();
            CustomPlayEffectsMaterialFloat alpha = new CustomPlayEffectsMaterialFloat { name = "_Alpha", isOpen = true, init = 0.5f };
            Set(alpha, "values", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)));
            Gradient fade = new Gradient { colorKeys = new[] { new GradientColorKey(Color.black, 0), new GradientColorKey(Color.white, 1) } };
            CustomPlayEffectsMaterialColor tint = new CustomPlayEffectsMaterialColor { name = "_Tint", isOpen = true, values = fade };
            CustomPlayEffects play = Add<CustomPlayEffects>(quad, c =>
            {
                c.allFloat.Add(alpha);
                c.allColor.Add(tint);
                Set(c, "m_Delay", 0.12f);
                Set(c, "m_LifeTime", 1f);
                Set(c, "m_Looping", false);
            });
            Assert.False(renderer.enabled);
            // Two frames are 0.1 seconds, still inside the 0.12 delay. Eight more make 0.5
            // seconds, well into the one-second lifetime.
            w.Step(2);
            Assert.False(renderer.enabled);
            w.Step(8);
            Assert.True(renderer.enabled);
            MaterialPropertyBlock block = new MaterialPropertyBlock();
            renderer.GetPropertyBlock(block);
            // nowTime is read from the component, so the expected values follow from it and not
            // from a counted frame time.
            float t = play.nowTime;
            Assert.True(t > 0.2f && t < 1f);
            // Float = init + curve(t) = 0.5 + Ease(t). The gradient runs from black to white, so
            // the tint's red equals t.
            Assert.Equal(0.5f + Ease(t), block.GetFloat(Shader.PropertyToID("_Alpha")), 4);
            Assert.Equal(t, block.GetColor(Shader.PropertyToID("_Tint")).r, 4);
            // Twenty more frames pass the lifetime. With looping off, the renderer is hidden and
            // isRun ends.
            w.Step(20);
            Assert.False(renderer.enabled);
            Assert.False(play.isRun);

            // Transform: the position follows its curve over the lifetime, waits out the interval and
            // plays again.
            CustomPlayTransform move = Add<CustomPlayTransform>(Go("Mover"), c =>
            {
                c.isOpenPosition = true;
                c.initPosition = new Vector3(0, 1, 0);
                Set(c, "valuesPositionX", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 2)));
                Set(c, "m_LifeTime", 0.5f);
                Set(c, "m_Interval", 0.2f);
            });
            // Each frame y must stay at initPosition.y, which is 1. x is checked against 2 *
            // Ease(nowTime / lifetime) only when it has changed since the last frame, so frames
            // held through the interval are not compared with the curve.
            List<float> xs = new List<float>();
            for (int i = 0; i < 30; i++)
            {
                w.Step();
                Assert.Equal(1f, move.transform.localPosition.y);
                float x = move.transform.localPosition.x;
                if (xs.Count > 0 && x != xs.Last()) Assert.Equal(2 * Ease(move.nowTime / 0.5f), x, 4);
                xs.Add(x);
            }
            // Rising, held through the interval, then rising again from the start.
            Assert.Contains(xs, x => x > 1.9f);
            // After the first sample above 1.9, a later one below 0.2 shows the curve started
            // again from its beginning.
            int top = xs.FindIndex(x => x > 1.9f);
            Assert.Contains(xs.Skip(top), x => x < 0.2f);
        }
    }

    /// <summary>Tile data of one row: heights in hundredths, one tile a unit.</summary>
    static SceneTileData Tiles(params short[] heights)
    {
        // width is the number of heights and there is a single row. A value of 100 is one unit
        // high.
        return Add<SceneTileData>(Go("Tiles"), t => { t.width = heights.Length; t.height = 1; t.heights = heights; });
    }

    [Fact]
    public void ProjectileBouncesOverTileHeightsWithItsTrailFramesBehind()
    {
        using (World w = new World())
        {
            // Only the second tile, from x 1 to 2, is raised, to a height of 1.
            Tiles(0, 100, 0, 0, 0);
            GameObject shot = Go("Shot", null, new Vector3(0.5f, 2, 0.5f));
            Transform trail = Go("Trail").transform;
            WenDiNiLine line = Add<WenDiNiLine>(shot, l => { l.trailObj = trail; l.followedObj = shot.transform; });
            int hits = 0;
            // The shot goes from x 0.5 to 3.5 along z 0.5. The callback counts hits.
            line.InitEffect(90, new Vector3(3.5f, 0, 0.5f), false, () => hits++);

            List<Vector3> path = new List<Vector3>();
            // x rises by 0.25 a frame, so after 12 frames it is at 3.5. The height check uses the
            // tile under the previous x: over the raised tile y must be at least 1, and elsewhere
            // at least 0.
            for (int i = 0; i < 12; i++)
            {
                w.Step();
                Vector3 p = shot.transform.position;
                path.Add(p);
                // Constant speed along x; never below the tile it is over, once it has got there.
                Assert.Equal(0.5f + 0.25f * (i + 1), p.x, 4);
                if (i > 0) Assert.True(p.y >= (Mathf.FloorToInt(path[i - 1].x) == 1 ? 1f : 0f) - 1e-4f);
                // The trail is at the shot's position from two frames before.
                if (i >= 2) Near(path[i - 2], trail.position);
                // The hit callback has run exactly from the frame x reaches 3.
                Assert.Equal(p.x >= 3, hits > 0);
            }
            // It rose onto the raised tile and bounced off it.
            Assert.Contains(path, p => p.x >= 1 && p.x < 2 && p.y > 1.01f);
        }
    }

    [Fact]
    public void TerrainClickMarkerBuildsItsMeshAndPlaysItsCurves()
    {
        using (World w = new World())
        {
            Tiles(0, 0, 0, 0);
            Material mat = Mat("Click");
            ScreenTerrrinEffect click = Add<ScreenTerrrinEffect>(Go("Click"), c =>
            {
                c.material = mat;
                c.duration = 0.5f;
                c.terrinClickActions = new[] { new TerrinClickAction { propertyName = "frameTimeAlpha", curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)) } };
            });
            // A 4 x 4 grid of vertices from (-1,0,-1) to (2,0,2) gives 16 vertices. Its 3 x 3
            // cells of two triangles make 9 * 6 = 54 indices, and the first cell is 0,4,5 and
            // 5,1,0 over rows of four.
            click.InitEffect(2, 0, Vector3.zero);
            Mesh mesh = click.GetComponent<MeshFilter>().sharedMesh;
            Assert.Equal(16, mesh.vertexCount);
            Assert.Equal(new Vector3(-1, 0, -1), mesh.vertices[0]);
            Assert.Equal(new Vector3(2, 0, 2), mesh.vertices[15]);
            Assert.Equal(54, mesh.triangles.Length);
            Assert.Equal(new[] { 0, 4, 5, 5, 1, 0 }, mesh.triangles.Take(6));
            Assert.Equal(new Vector4(2, 0, 0, 0), mat.GetVector("_Offset"));
            Assert.Equal(new Vector4(4, 1, 4.1f, 0.11f), mat.GetVector("_MapSize"));
            Assert.Same(mat, click.GetComponent<MeshRenderer>().sharedMaterial);

            // Five frames are 0.25 seconds of the 0.5 duration, so the curve is at Ease(0.5). Ten
            // more go past the end and hold at the last key, 1.
            w.Step(5);
            Assert.Equal(Ease(0.25f / 0.5f), mat.GetFloat("frameTimeAlpha"), 3);
            w.Step(10);
            Assert.Equal(1f, mat.GetFloat("frameTimeAlpha"));
        }
    }

    [Fact]
    public void ModelQualityTiersSwitchPartsAndCullMaterials()
    {
        using (World w = new World())
        {
            // High parts show only at tier 2, mid parts at tiers 1 and 2.
            GameObject high = Go("High"), mid = Go("Mid");
            SkinnedMeshRenderer[] bodies = Enumerable.Range(0, 2).Select(i =>
            {
                SkinnedMeshRenderer r = Go("Body" + i).AddComponent<SkinnedMeshRenderer>();
                r.sharedMaterials = new[] { Mat("Base" + i), Mat("Outline" + i), Mat("Rim" + i) };
                return r;
            }).ToArray();
            ModelGraphicQuality quality = Add<ModelGraphicQuality>(Go("Model"), q =>
            {
                q.HighList = new[] { high };
                q.MidList = new[] { mid };
                q.MaterialCulling = bodies;
            });
            // Tier 2 keeps all three materials. Tier 1 drops the last one. Tier 0 keeps only the
            // first, on every body in MaterialCulling.
            quality.SetQuality(2);
            Assert.True(high.activeSelf && mid.activeSelf);
            Assert.Equal(3, bodies[0].sharedMaterials.Length);
            quality.SetQuality(1);
            Assert.False(high.activeSelf);
            Assert.True(mid.activeSelf);
            Assert.Equal(new[] { "Base0", "Outline0" }, bodies[0].sharedMaterials.Select(m => m.name));
            Assert.Equal(new[] { "Base1", "Outline1" }, bodies[1].sharedMaterials.Select(m => m.name));
            quality.SetQuality(0);
            Assert.False(high.activeSelf || mid.activeSelf);
            Assert.Equal(new[] { "Base1" }, bodies[1].sharedMaterials.Select(m => m.name));
        }
    }

    /// <summary>
    /// Makes clip the default clip and also adds it under its own name, so anim[clip] finds its
    /// state.
    /// </summary>
    static Animation Clip(GameObject go, string clip)
    {
        Animation anim = go.AddComponent<Animation>();
        anim.clip = new AnimationClip { name = clip };
        anim.AddClip(anim.clip, clip);
        return anim;
    }

    [Fact]
    public void SmallAnimationControllersDoWhatTheirFieldsSay()
    {
        using (World w = new World())
        {
            GameObject statue = Go("Statue");
            Animation take = Clip(statue, "Take 001");
            Add<AnimaCtr>(statue, a => a.animaSpeed = 0.5f);

            GameObject group = Go("Group");
            Animation flag = Clip(Go("Flag", group.transform), "wave");
            Animation door = Clip(Go("Door", group.transform), "open");
            // speed 2 applies to every Animation under the group. The door's config gives it 3
            // instead.
            Add<AnimationSpeedTest>(group, a =>
            {
                a.speed = 2;
                a.animationConfigs = new[] { new AnimationSpeedTest.AnimationConfig { anim = door, speed = 3 } };
            });

            GameObject npc = Go("Npc");
            Animator animator = npc.AddComponent<Animator>();
            GameObject spark = Go("Spark");
            int sparks = 0;
            // With m_AnimationNum 2, clip ends set triggers named "0", "1" or "2". m_Particles
            // maps event 0 to the spark.
            Add<NpcAnimatorControl>(npc, n => { Set(n, "m_Particles", new[] { spark }); Set(n, "m_AnimationNum", 2); });
            GameObject wings = Go("Wings");
            Animator wingAnimator = wings.AddComponent<Animator>();
            Add<NpcWingAnimator>(wings, n => n.WingAnimator = wingAnimator);

            GameObject player = Go("Player", null, new Vector3(10, 0, 10));
            GameObject pet = Go("Pet");
            Add<Helper01AnimCtr>(pet, h => { h.player = player; h.MoveSpeed = 20; });
            GameObject nearPet = Go("NearPet", null, new Vector3(10, 2, 10));
            Add<Helper01AnimCtr>(nearPet, h => h.player = player);

            w.Step();
            Assert.Equal(0.5f, take["Take 001"].speed);
            Assert.Equal(2f, flag["wave"].speed);
            Assert.Equal(3f, door["open"].speed);
            Assert.Contains("idle", wingAnimator.triggers);

            // Animation events: a clip's end sets a random trigger 0..N; an event replays particle i.
            spark.AddComponent<Animation>();
            // Twenty clip ends make it very likely that more than one trigger name turns up, and
            // none may fall outside 0..2.
            for (int i = 0; i < 20; i++) npc.SendMessage("AnimationClipEnd", 0);
            Assert.Subset(new HashSet<string> { "0", "1", "2" }, animator.triggers);
            Assert.NotEmpty(animator.triggers);
            spark.SetActive(true);
            // Add switches the spark off and on again, which counts one enable by itself. The
            // second count comes from the two events, so index 5, past the list, adds none.
            Add<ActiveCounter>(spark, c => c.onEnable = () => sparks++);
            npc.SendMessage("AnimationEventTrigger", 0);
            npc.SendMessage("AnimationEventTrigger", 5);
            Assert.Equal(2, sparks);

            // The pet hovers round the player along its path.
            float before = Vector3.Distance(pet.transform.position, player.transform.position);
            w.Step(60);
            // The far pet starts more than 10 away and at MoveSpeed 20 reaches the hover spot 2
            // above the player within 60 frames (3 seconds).
            Assert.True(before > 10);
            Assert.True(Vector3.Distance(pet.transform.position, player.transform.position + new Vector3(0, 2, 0)) < 4f);
            // A pet that starts at its hover spot stays within its path's reach.
            Assert.True(Vector3.Distance(nearPet.transform.position, player.transform.position + new Vector3(0, 2, 0)) < 3f);
        }
    }

    class ActiveCounter : MonoBehaviour
    {
        public Action onEnable;
        void OnEnable() { if (onEnable != null) onEnable(); }
    }

    [Fact]
    public void PlayerPortraitRecordsThePlayersDrawsIntoItsTexture()
    {
        using (World w = new World())
        {
            w.game.Boot();
            Renderer();
            GameObject hero = Go("Hero");
            hero.AddComponent<SkinnedMeshRenderer>().sharedMaterial = Mat("Body");
            Go("Weapon", hero.transform).AddComponent<SkinnedMeshRenderer>().sharedMaterial = Mat("Axe");
            // The player set as CS.Main.Major is drawn on the first Update even before any target
            // list is given, which first records. Later lists passed to UpdateTargetRenderers
            // decide what is drawn, with one SetViewProjectionMatrices before each DrawRenderer.
            object[] r = Lua(@"local hero = CS.UnityEngine.GameObject.Find('Hero')
                  CS.Main.Major = hero
                  local head = CS.Framework.RoleHeadBuffer.Instance
                  head.mainPlayer = hero.transform
                  head:InitRoleHead('FGQJ/Role/Head')
                  head:Update()
                  local first = head.commandBuffer.commands:Contains('DrawRenderer Hero FGQJ/Role/Head')
                  local skin = typeof(CS.UnityEngine.SkinnedMeshRenderer)
                  head:UpdateTargetRenderers({ hero:GetComponent(skin), CS.UnityEngine.GameObject.Find('Weapon'):GetComponent(skin) })
                  head:Update()
                  head:Update()
                  return head.commandBuffer, head.rtGBuffer, first");
            UnityEngine.Rendering.CommandBuffer buffer = (UnityEngine.Rendering.CommandBuffer)r[0];
            RenderTexture texture = (RenderTexture)r[1];
            // The render texture is screen sized, and the buffer holds one target set and clear
            // followed by a matrix set and draw per renderer.
            Assert.Equal(Screen.width, texture.width);
            Assert.Equal(new[] { "SetRenderTarget " + texture.name, "ClearRenderTarget True True " + Color.clear,
                "SetViewProjectionMatrices", "DrawRenderer Hero FGQJ/Role/Head", "SetViewProjectionMatrices", "DrawRenderer Weapon FGQJ/Role/Head" },
                buffer.commands);
            // The player is drawn from the first frame; a renderer left out of the next set is no
            // longer drawn; release gives the texture back.
            Assert.Equal(true, r[2]);
            Lua(@"local head = CS.Framework.RoleHeadBuffer.Instance
                  head:UpdateTargetRenderers({ CS.UnityEngine.GameObject.Find('Weapon'):GetComponent(typeof(CS.UnityEngine.SkinnedMeshRenderer)) })
                  head:Update()");
            Assert.Equal(new[] { "SetRenderTarget " + texture.name, "ClearRenderTarget True True " + Color.clear,
                "SetViewProjectionMatrices", "DrawRenderer Weapon FGQJ/Role/Head" }, buffer.commands);
            // Releasing the portrait releases its texture, so IsCreated turns false.
            Lua("CS.Framework.RoleHeadBuffer.Instance:OnRealse()");
            Assert.False(texture.IsCreated());
        }
    }

    [Fact]
    public void CurveExportersWriteThePointsAsLuaTables()
    {
        using (World w = new World())
        {
            // The exporters write into this folder under the data path, so it is created first.
            string dir = Application.dataPath + "/Src/Lua/Config/data/";
            Directory.CreateDirectory(dir);
            Transform[] points = Enumerable.Range(0, 3).Select(i => Go("C" + i, null, new Vector3(2 * i, 0, 0)).transform).ToArray();
            CurveMeshBuilder builder = Add<CurveMeshBuilder>(Go("Curve"), b => { b.position = 3; b.points = points; b.part = 1; });
            CurveAllBuilder all = Add<CurveAllBuilder>(Go("Curves"), a => a.builders = new[] { builder });
            // Exporting position 3 a second time after moving the last point replaces its line.
            // Position 4 then adds a new line. Seven lines result: five lines of frame and one per
            // entry.
            all.ExportAllPath();
            points[2].position = new Vector3(6, 0, 0);
            all.ExportAllPath();
            builder.position = 4;
            all.ExportAllPath();
            string[] lines = File.ReadAllLines(dir + "cfg_YouHun.lua");
            Assert.Equal(7, lines.Length);
            Assert.Equal("local cfg_YouHun =", lines[1]);
            // Replaced in place on the second export: 3 points sampled once each along the curve.
            Assert.StartsWith("\t{position=3,length=6,paths={{x=0,y=0,z=0},{x=", lines[3]);
            Assert.Equal(4, lines[3].Split("{x=").Length - 1);
            Assert.EndsWith("{x=6,y=0,z=0}}},", lines[3]);
            Assert.StartsWith("\t{position=4,", lines[4]);
            Assert.Equal(new[] { "}", "return cfg_YouHun" }, lines.Skip(5));

            CurveDrawLineExporter.ExportPath(7, new List<List<Vector3>> { new List<Vector3> { Vector3.zero, new Vector3(3, 4, 0) } });
            // length is the path's length: from (0,0,0) to (3,4,0) is 5.
            Assert.Equal("\t{pathId=7,paths={{length=5,path={Vector3(0,0,0),Vector3(3,4,0)}},}},", File.ReadAllLines(dir + "cfg_CurveDrawLine.lua")[3]);

            // An id is matched whole: exporting 51 then 5 (81 then 8) keeps both entries.
            CurveMeshExporter.ExportPath(51, new List<Vector3> { Vector3.zero });
            CurveMeshExporter.ExportPath(5, new List<Vector3> { Vector3.zero });
            CurveDrawLineExporter.ExportPath(81, new List<List<Vector3>>());
            CurveDrawLineExporter.ExportPath(8, new List<List<Vector3>>());
            // Each file has five frame lines. cfg_YouHun has two earlier entries plus 51 and 5,
            // nine lines in all. cfg_CurveDrawLine has 7 plus 81 and 8, eight lines. Matching 5 as
            // a prefix of 51 would have replaced it and left one line fewer.
            Assert.Equal(new[] { 9, 8 }, new[] { "cfg_YouHun.lua", "cfg_CurveDrawLine.lua" }.Select(f => File.ReadAllLines(dir + f).Length));

            // On a device whose decimal mark is a comma the numbers are still written as Lua reads them.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // de-DE writes 0.5 as "0,5". The culture is put back before the asserts so they run
            // under the usual one.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            CurveMeshExporter.ExportPath(6, new List<Vector3> { Vector3.zero, new Vector3(0.5f, 0, 0) });
            CurveDrawLineExporter.ExportPath(6, new List<List<Vector3>> { new List<Vector3> { new Vector3(0.5f, 0, 0) } });
            CultureInfo.CurrentCulture = culture;
            Assert.Contains("\t{position=6,length=0.5,paths={{x=0,y=0,z=0},{x=0.5,y=0,z=0}}},", File.ReadAllLines(dir + "cfg_YouHun.lua"));
            Assert.Contains("\t{pathId=6,paths={{length=0,path={Vector3(0.5,0,0)}},}},", File.ReadAllLines(dir + "cfg_CurveDrawLine.lua"));
        }
    }

    /// <summary>
    /// Sets the line's points in order. All zero vectors give a line whose points are all still
    /// unset.
    /// </summary>
    static LineRenderer Line(GameObject go, params Vector3[] points)
    {
        LineRenderer line = go.AddComponent<LineRenderer>();
        line.positionCount = points.Length;
        for (int i = 0; i < points.Length; i++) line.SetPosition(i, points[i]);
        return line;
    }

    /// <summary>
    /// Inclusive box test on all three axes.
    /// </summary>
    static bool Within(Vector3 p, Vector3 min, Vector3 max)
    {
        return p.x >= min.x && p.y >= min.y && p.z >= min.z && p.x <= max.x && p.y <= max.y && p.z <= max.z;
    }

    [Fact]
    public void LightningAndTornadoLinesRunByThemselves()
    {
        using (World w = new World())
        {
            // Lightning: random ends (the start near the ground, the end high up, both shifted by
            // desPos), the middle re-jittered every countingTime.
            GameObject bolt = Go("Bolt");
            // Enabling the object after the fields are set is what places the line's points, and
            // they are checked without any step.
            bolt.SetActive(false);
            LineRenderer boltLine = Line(bolt, new Vector3[5]);
            Add<EffectLongJuanFeng>(bolt, e =>
            {
                e.renders = new[] { boltLine };
                e.randomStartPosRange = 1;
                e.endYRandom = new Vector2(4, 5);
                e.randomEndPosRange = 1;
                e.desPos = new Vector3(10, 0, 0);
            });
            bolt.SetActive(true);
            // Point 2's x lies in desPos.x ± 1.3, around 10.
            Assert.InRange(boltLine.GetPosition(2).x, 8.7f, 11.3f);

            // Tornadoes: each point jittered round its authored place; the manager keeps 1 or 2 of
            // the 3 on; the smoke turns them all off after tornadoDuration.
            GameObject storm = Go("Storm");
            List<LineRenderer> funnels = new List<LineRenderer>();
            for (int i = 0; i < 3; i++)
            {
                GameObject t = Go("Tornado" + i, storm.transform);
                t.SetActive(false);
                funnels.Add(Line(t, new Vector3(i, 0, 0), new Vector3(i, 1, 0), new Vector3(i, 2, 0)));
                // Offsets are the jitter bounds per point. Point 1 may move up to 0.2 in x and z
                // around (i, 1, 0), while y stays at 1.
                Add<EffectTornado>(t, e => e.offset = new[] { new Vector3(0.1f, 0, 0.1f), new Vector3(0.2f, 0, 0.2f), new Vector3(0.1f, 0, 0.1f) });
                t.SetActive(true);
            }
            EffectTornadoManager manager = Add<EffectTornadoManager>(storm, m => { m.countingTime = 0.1f; m.lineRandomCount = new Vector2Int(1, 2); });
            // After tornadoDuration the smoke switches every funnel off.
            Add<EffectTornadoSmoke>(Go("Smoke"), s => { s.manager = manager; s.tornadoDuration = 0.5f; s.showDuration = 0.5f; s.dispearDuration = 5; });

            List<Vector3> middles = new List<Vector3>();
            // Over eight frames (0.4 seconds) the bolt's ends stay in their boxes around desPos:
            // the start at height 0, the end at height 4..5. Between one and two funnels are on.
            // The middle point is collected to prove it moves.
            for (int i = 0; i < 8; i++)
            {
                w.Step();
                Assert.True(Within(boltLine.GetPosition(0), new Vector3(9, 0, -1), new Vector3(11, 0, 1)));
                Assert.True(Within(boltLine.GetPosition(4), new Vector3(9, 4, -1), new Vector3(11, 5, 1)));
                middles.Add(boltLine.GetPosition(2));
                int on = funnels.Count(f => f.gameObject.activeSelf);
                Assert.InRange(on, 1, 2);
                for (int k = 0; k < 3; k++)
                    if (funnels[k].gameObject.activeSelf)
                        Assert.True(Within(funnels[k].GetPosition(1), new Vector3(k - 0.2f, 1, -0.2f), new Vector3(k + 0.2f, 1, 0.2f)));
            }
            Assert.True(middles.Distinct().Count() > 1);
            // Ten more frames take the total to 0.9 seconds, past the tornado duration, and by
            // then no funnel is left on.
            w.Step(10);
            Assert.All(funnels, f => Assert.False(f.gameObject.activeSelf));
        }
    }

    static void ColorNear(Color expected, Color actual)
    {
        // Compares colours as 4-vectors within Near's tolerance.
        Near(new Vector4(expected.r, expected.g, expected.b, expected.a), new Vector4(actual.r, actual.g, actual.b, actual.a));
    }

    [Fact]
    public void RedFortWarningPulsesItsCircle()
    {
        using (World w = new World())
        {
            GameObject lamp = Go("Lamp");
            Material glow = Mat("Glow");
            glow.SetColor("_Color", Color.black);
            glow.SetFloat("_LightIntensity", 1);
            lamp.AddComponent<MeshRenderer>().material = glow;
            WarningBreath breath = Add<WarningBreath>(lamp, b => b.targetColor = Color.red);
            RedFortWarningManager fort = Add<RedFortWarningManager>(Go("Fort"), f => f.Circle1.Add(breath));
            // Before StartBreath nothing touches the material.
            w.Step(2);
            Assert.Equal(Color.black, glow.GetColor("_Color"));

            fort.StartBreath(1);
            // Ten frames are half a second in: the colour has reached the target red and the
            // intensity 6. Five frames later the red is only part of the way back.
            w.Step(10);
            ColorNear(Color.red, glow.GetColor("_Color"));
            Assert.Equal(6f, glow.GetFloat("_LightIntensity"), 3);
            w.Step(5);
            Color half = glow.GetColor("_Color");
            Assert.True(half.r > 0 && half.r < 1);
            // Five breaths of a second each, then it rests at the start.
            w.Step(100);
            ColorNear(Color.black, glow.GetColor("_Color"));
            Assert.Equal(1f, glow.GetFloat("_LightIntensity"), 3);
        }
    }

    [Fact]
    public void ParticleAndArrowEffectsDoWhatTheirFieldsSay()
    {
        using (World w = new World())
        {
            // Footprints left and right of each foot once the walker has moved delta.
            GameObject walker = Go("Walker");
            Transform foot = Go("Foot", walker.transform).transform;
            // Footsteps adds its own ParticleSystem, which is read back below.
            Footsteps steps = Add<Footsteps>(walker, f => { f.trans_pos = new[] { foot }; f.delta = 1; f.gap = 0.5f; });
            ParticleSystem prints = walker.GetComponent<ParticleSystem>();
            // No emission until the walker has moved at least delta 1. Moves of 2 then leave one
            // print each, 0.5 to one side of the foot and then to the other.
            w.Step();
            Assert.Empty(prints.emitted);
            walker.transform.position = new Vector3(0, 0, 2);
            w.Step();
            walker.transform.position = new Vector3(0, 0, 4);
            w.Step();
            Assert.Equal(new[] { new Vector3(0.5f, 0, 2), new Vector3(-0.5f, 0, 4) }, prints.emitted.Select(e => e.position));

            // Emitters taking turns at RateOverTime a second.
            Transform[] spots = { Go("A", null, Vector3.one).transform, Go("B", null, Vector3.up).transform };
            ParticleSSMP ssmp = Add<ParticleSSMP>(Go("Emitter"), e => { e.trans_pos = spots; e.RateOverTime = 7; e.EmitEnum = ParticleSSMP.EmitType.Order; });
            // Nine frames are 0.45 seconds. At 7 a second that is 3.15, so three particles, placed
            // in order A, B, A.
            w.Step(9);
            Assert.Equal(new[] { Vector3.one, Vector3.up, Vector3.one }, ssmp.GetComponent<ParticleSystem>().emitted.Select(e => e.position));

            // A particle in a canvas draws just above it.
            Canvas canvas = Go("Canvas").AddComponent<Canvas>();
            // The particle's sorting order becomes the canvas's order plus one, 5 + 1 = 6.
            canvas.sortingOrder = 5;
            GameObject sparks = Go("Sparks", canvas.transform);
            sparks.AddComponent<ParticleSystem>();
            ParticleSystemRenderer sparkRenderer = sparks.AddComponent<ParticleSystemRenderer>();
            Add<ParticleOrderlayerSet>(sparks);
            w.Step();
            Assert.Equal(6, sparkRenderer.sortingOrder);

            // The arrow hides and its trail fades from the start alpha, all restored when disabled.
            GameObject arrow = Go("Arrow"), glow = Go("Glow");
            ParticleSystemRenderer tail = Go("Tail").AddComponent<ParticleSystemRenderer>();
            tail.sharedMaterial = Mat("Tail");
            ArrowDisableEffect fade = Add<ArrowDisableEffect>(Go("Shot"), a => { a.trailObj = tail; a.arrow = arrow; a.lightObj = glow; a.fadeTime = 0.2f; });
            // DisableEffect hides the arrow and its light at once.
            fade.DisableEffect();
            Assert.False(arrow.activeSelf || glow.activeSelf);
            w.Step(5);
            // The trail's alpha starts at 0.5 and is 0.25 after five frames.
            Assert.Equal(0.5f - 5 * 0.5f / 10, tail.material.GetColor("_TintColor").a, 4);
            // Disabling the effect's object shows the arrow and glow again and puts the alpha back
            // to 0.5.
            fade.gameObject.SetActive(false);
            Assert.True(arrow.activeSelf && glow.activeSelf);
            Assert.Equal(0.5f, tail.material.GetColor("_TintColor").a);
        }
    }

    [Fact]
    public void FocusCircleClosesOnItsTargetFromLua()
    {
        using (World w = new World())
        {
            w.game.Boot();
            Time.captureDeltaTime = dt;
            // An overlay canvas of 800x600 and a target 100 right and 50 up of its middle.
            RectTransform canvas = (RectTransform)new GameObject("Canvas", typeof(RectTransform)).transform;
            // An 800 x 600 canvas centred at (400, 300), with the target at (100, 50) from its
            // middle.
            canvas.position = new Vector3(400, 300, 0);
            canvas.sizeDelta = new Vector2(800, 600);
            GameObject target = new GameObject("Target", typeof(RectTransform));
            target.transform.SetParent(canvas, false);
            ((RectTransform)target.transform).anchoredPosition = new Vector2(100, 50);
            Material circle = Mat("Focus");
            Add<FocusAnimation>(Go("Focus"), f => { f.Target = target.AddComponent<UnityEngine.UI.Image>(); f.Canvas = canvas.gameObject.AddComponent<Canvas>(); f.material = circle; });
            // _Silder starts at the distance to the farthest corner, (-400, -300) from (100, 50):
            // √(500² + 350²) = √372500 ≈ 610.33. It then shrinks to 5 within 41 frames.
            Lua("CS.FocusAnimation.m_Instance:Starttt()");
            // Centred on the target, opened to the farthest canvas corner, then closing to 5.
            Near(new Vector3(100, 50, 0), circle.GetVector(Shader.PropertyToID("_Center")));
            Assert.Equal(610.328f, circle.GetFloat("_Silder"), 2);
            w.Step();
            float first = circle.GetFloat("_Silder");
            Assert.True(first > 150 && first < 610);
            w.Step(40);
            Assert.Equal(5f, circle.GetFloat("_Silder"), 2);
        }
    }

    [Fact]
    public void LightningAndShootingStarsFollowTheMainPlayer()
    {
        using (World w = new World())
        {
            Transform player = Go("Player", null, new Vector3(10, 2, 10)).transform;
            // Registers the player as the main player. The finally clause clears it again so no
            // later test sees it.
            CSMainPlayerAction.Instance.Update(player);
            try
            {
                // After randomTime a bolt flashes at the offset from the player for existTime.
                GameObject bolt = Go("Bolt");
                bolt.SetActive(false);
                // With both ends of each range equal, the flash comes after 0.2 seconds and sits
                // at a fixed offset: x + 1 and z - 2 from the player, so (10,2,10) gives (11,2,8).
                SceneLighteningEffect sky = Add<SceneLighteningEffect>(Go("Sky"), s =>
                {
                    s.randomTime = new Vector2(0.2f, 0.2f);
                    s.randomPos = new Vector4(1, 1, -2, -2);
                    s.existTime = 0.1f;
                    s.randomObject = new[] { bolt };
                });
                // Ten frames are a guard. The bolt should show by the fourth.
                for (int i = 0; i < 10 && !bolt.activeSelf; i++) w.Step();
                Assert.True(bolt.activeSelf);
                Assert.Equal(new Vector3(11, 2, 8), sky.transform.position);
                // existTime 0.1 is two frames, so after three more the bolt is gone.
                w.Step(3);
                Assert.False(bolt.activeSelf);
                // The next flash is at the player's new place; leaving mid-flash hides the bolt.
                player.position = new Vector3(20, 0, 20);
                for (int i = 0; i < 10 && !bolt.activeSelf; i++) w.Step();
                Assert.Equal(new Vector3(21, 0, 18), sky.transform.position);
                // Destroying the effect while its bolt is showing leaves the bolt switched off.
                UnityEngine.Object.Destroy(sky.gameObject);
                w.Step();
                Assert.False(bolt.activeSelf);

                // Each cycle the star snaps to the player, hides its particle at the random offset,
                // shows it after timeDelay and moves it by velocity every frame.
                GameObject spark = Go("Spark");
                // The particle is parented to the star before the star wakes. Its fixed random
                // offset is (1, 0, 2).
                EffectTianKongZhiChengStar star = Add<EffectTianKongZhiChengStar>(Go("Star"), s =>
                {
                    spark.transform.SetParent(s.transform, false);
                    s.particle = spark;
                    s.randomX = new Vector2(1, 1);
                    s.randomZ = new Vector2(2, 2);
                    s.velocity = new Vector3(0, 0.5f, 0);
                    s.timeDelay = 0.1f;
                    s.duration = 0.3f;
                });
                // After the first frame the star is on the player and the particle is hidden at
                // its offset.
                w.Step();
                Assert.Equal(player.position, star.transform.position);
                Assert.False(spark.activeSelf);
                Assert.Equal(new Vector3(1, 0, 2), spark.transform.localPosition);
                // After three frames, past the 0.1 delay, the particle shows and has risen by
                // velocity to y 1.
                w.Step(3);
                Assert.True(spark.activeSelf);
                Assert.Equal(new Vector3(1, 1, 2), spark.transform.localPosition);
                player.position = new Vector3(5, 5, 5);
                // Once the particle hides again at the end of the cycle, the star has moved to the
                // player's new place and the particle is back at its offset with y 0.
                for (int i = 0; i < 10 && spark.activeSelf; i++) w.Step();
                Assert.Equal(player.position, star.transform.position);
                Assert.Equal(new Vector3(1, 0, 2), spark.transform.localPosition);
            }
            finally { CSMainPlayerAction.Instance.OnDestroy(); }
        }
    }

    [Fact]
    public void LightScrollSpeedAndRotationAreSetWhenEnabled()
    {
        using (World w = new World())
        {
            // The additional light gives all shaders its place, its colour times intensity (in
            // linear space) and its attenuation; disabling it switches it off.
            GameObject lamp = Go("Lamp", null, new Vector3(1, 2, 3));
            // Enabling sets the global shader values at once, before any step. Position follows on
            // the next frame.
            Add<SimpleAdditionalLight>(lamp, l => { l.range = 10; l.color = new Color(0.5f, 0.25f, 1, 1); l.intensity = 2; });
            Assert.Equal(1f, Shader.GetGlobalFloat("_SimpleAdditionalLightEnable"));
            ColorNear(new Color(0.6858f, 0.3521f, 1.3533f, 2), Shader.GetGlobalColor("_SimpleAdditionalLightColor"));
            Near(new Vector4(0.01f, 100f / 36, 0, 0), Shader.GetGlobalVector("_SimpleAdditionalLightAttenuation"));
            lamp.transform.position = new Vector3(4, 5, 6);
            w.Step();
            Assert.Equal(new Vector4(4, 5, 6, 1), Shader.GetGlobalVector("_SimpleAdditionalLightPos"));
            // Deactivating the object sets the global enable back to 0.
            lamp.SetActive(false);
            Assert.Equal(0f, Shader.GetGlobalFloat("_SimpleAdditionalLightEnable"));

            // Each cloud scrolls at a speed from its range, either way round, on its own material.
            UnityEngine.Random.InitState(3);
            // Every cloud shares one material. renderer.material gives each its own copy, so each
            // keeps its own _Speed.
            Material cloud = Mat("Cloud");
            List<MeshRenderer> clouds = Enumerable.Range(0, 8).Select(i => Add<EffectTianKongZhiChengYan>(Go("Cloud"), c =>
            {
                c.GetComponent<MeshRenderer>().sharedMaterial = cloud;
                c.range = new EffectTianKongZhiChengYan.RangeValue { MinSpeed = 1, MaxSpeed = 2 };
            }).GetComponent<MeshRenderer>()).ToList();
            w.Step();
            // With seed 3 and eight clouds both directions occur, and every speed's size stays
            // within 1..2.
            float[] speeds = clouds.Select(r => r.material.GetFloat("_Speed")).ToArray();
            Assert.All(speeds, s => Assert.InRange(Mathf.Abs(s), 1f, 2f));
            Assert.Contains(speeds, s => s < 0);
            Assert.Contains(speeds, s => s > 0);

            // Only the checked axis turns, anew each time the object is enabled.
            GameObject rock = Go("Rock");
            // Only isRandomY is set, so x 10 and z 30 must survive, and y changes each time the
            // object is enabled.
            rock.transform.eulerAngles = new Vector3(10, 20, 30);
            Add<EffectRandomRotate>(rock, r => r.isRandomY = true);
            Vector3 first = rock.transform.eulerAngles;
            rock.SetActive(false);
            rock.SetActive(true);
            Vector3 second = rock.transform.eulerAngles;
            Near(new Vector3(10, first.y, 30), first);
            Near(new Vector3(10, second.y, 30), second);
            Assert.NotEqual(first.y, second.y);
        }
    }
}
