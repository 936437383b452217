/*
 * Tests tile-grid path search, guide-point search, eight-way directions, the triangle navmesh,
 * bezier points, the fly-to-player pickup and physics picking. Tile maps are built as bytes by
 * MapBytes and loaded into a SceneTileData. Search runs the search and unpacks the flat x, y
 * result, and AssertWalk checks each step of it. Tests that turn off the static
 * SceneTileData.direction8Move restore it in finally so the setting does not carry over. Navmesh
 * and edit-area types are reached by reflection or dynamic, and Lua is used where a test calls
 * code from a booted game.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Framework;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PathFindingTests
{
    /// <summary>
    /// Tile value written for '~'; SetPathCost and IsTileType refer to swamp tiles by it.
    /// </summary>
    const int Swamp = 1024;

    /// <summary>A map in the .bytes format: width, height, then one int per tile, rows from y = 0.
    /// '#' is a wall (1), '~' swamp, anything else open.</summary>
    static byte[] MapBytes(params string[] rows)
    {
        // BinaryWriter writes each int as four little-endian bytes, width first, then height, then
        // the tiles.
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        w.Write(rows[0].Length);
        w.Write(rows.Length);
        foreach (string row in rows)
            foreach (char c in row) w.Write(c == '#' ? 1 : c == '~' ? Swamp : 0);
        return m.ToArray();
    }

    static SceneTileData LoadMap(Game game, params string[] rows)
    {
        // The map is written under the game root and loaded through the local-file callback; the
        // new component is then SceneTileData.instance, which the first test checks.
        game.Write("map.bytes", MapBytes(rows));
        SceneTileData data = new GameObject("Tiles").AddComponent<SceneTileData>();
        data.TileDataLocalLoadCallBack(Path.Combine(game.root, "map.bytes"));
        return data;
    }

    static List<Vector2Int> Search(SceneTileData data, int x1, int y1, int x2, int y2, out bool found, List<int> guide = null)
    {
        List<int> flat = new List<int>();
        // SearchTilePath fills flat with x, y pairs and fills guide with guide cells; a new empty
        // list stands in when the caller passes no guide list.
        found = data.SearchTilePath(x1, y1, x2, y2, 0, flat, guide ?? new List<int>());
        List<Vector2Int> path = new List<Vector2Int>();
        for (int i = 0; i < flat.Count; i += 2) path.Add(new Vector2Int(flat[i], flat[i + 1]));
        return path;
    }

    static void AssertWalk(SceneTileData data, List<Vector2Int> path)
    {
        // Each step must go to one of the eight neighbours, so the larger of its x and y change is
        // exactly 1, and it must land on a tile that is not a wall.
        for (int i = 1; i < path.Count; i++)
        {
            Vector2Int d = path[i] - path[i - 1];
            Assert.True(Math.Max(Math.Abs(d.x), Math.Abs(d.y)) == 1, "step " + path[i - 1] + " to " + path[i]);
            Assert.False(data.IsBlock(path[i].x, path[i].y));
        }
    }

    static string[] Rows(int w, int h, Func<int, int, char> tile)
    {
        // Row y holds tile(x, y) for each x, so the first row is y = 0, as MapBytes expects.
        return Enumerable.Range(0, h).Select(y => new string(Enumerable.Range(0, w).Select(x => tile(x, y)).ToArray())).ToArray();
    }

    [Fact]
    public void ATilePathGoesRoundWallsWithTurnPointsReducedAndNoneReachesAnEnclosedTile()
    {
        using (Game game = new Game())
        {
            // Column 3 is a wall from y = 0 to 3, so the only way east is through (3, 4), while
            // (0, 4) is shut in by walls at (0, 3), (1, 3) and (1, 4).
            SceneTileData data = LoadMap(game,
                "...#...",
                "...#...",
                "...#...",
                "##.#...",
                ".#.....");
            Assert.Same(data, SceneTileData.instance);
            bool found;
            List<Vector2Int> path = Search(data, 0, 0, 6, 0, out found);
            Assert.True(found);
            Assert.Equal(new Vector2Int(0, 0), path[0]);
            Assert.Equal(new Vector2Int(6, 0), path[path.Count - 1]);
            Assert.Contains(new Vector2Int(3, 4), path);
            AssertWalk(data, path);
            // The path must contain at least one diagonal step and at least one straight step.
            Assert.Contains(path.Skip(1), p => p.x != path[path.IndexOf(p) - 1].x && p.y != path[path.IndexOf(p) - 1].y);
            Assert.Contains(path.Skip(1), p => p.x == path[path.IndexOf(p) - 1].x || p.y == path[path.IndexOf(p) - 1].y);

            List<float> world = new List<float>();
            // The world search takes positions in tile units and returns an x, height, z triple
            // for each tile, so tile (0, 0) comes back as its centre (0.5, 0, 0.5).
            Assert.True(data.SearchPath(0.5f, 0.5f, 6.5f, 0.5f, 0, world));
            Assert.Equal(new[] { 0.5f, 0f, 0.5f }, world.Take(3));
            Assert.Equal(path.Count * 3, world.Count);

            // With direction8Move off, the result keeps only turn points. It is shorter, yet it
            // still joins start to end by straight lines that CheckLineMove accepts.
            SceneTileData.direction8Move = false;
            try
            {
                List<Vector2Int> turns = Search(data, 0, 0, 6, 0, out found);
                Assert.True(found);
                Assert.True(turns.Count < path.Count && turns.Count >= 3);
                Assert.Equal(path[0], turns[0]);
                Assert.Equal(path[path.Count - 1], turns[turns.Count - 1]);
                for (int i = 1; i < turns.Count; i++) Assert.True(data.CheckLineMove(turns[i - 1], turns[i]));
            }
            finally { SceneTileData.direction8Move = true; }

            // A wall as the end: the path stops beside it, on the start's side.
            path = Search(data, 0, 0, 3, 1, out found);
            Assert.True(found);
            // For the wall at (3, 1), the path ends on x = 2 within one row of y = 1.
            Assert.Equal(2, path[path.Count - 1].x);
            Assert.True(Math.Abs(path[path.Count - 1].y - 1) <= 1);
            // The walled-in corner (0, 4) is not reached.
            Search(data, 0, 0, 0, 4, out found);
            Assert.False(found);
        }
    }

    [Fact]
    public void ALongPathRunsThroughTheGuidePointsRoundAWall()
    {
        using (Game game = new Game())
        {
            // 55 columns in guide cells 11 wide give guideWidth 5, and 11 rows make one row of
            // cells. The wall at x = 27 leaves only y = 10 open.
            SceneTileData data = LoadMap(game, Rows(55, 11, (x, y) => x == 27 && y < 10 ? '#' : '.'));
            data.GenerateGuidePoints();
            Assert.Equal(5, data.guideWidth);
            List<int> guide = new List<int>();
            bool found;
            List<Vector2Int> path = Search(data, 1, 5, 53, 5, out found, guide);
            Assert.True(found);
            // The guide list holds cell x, y pairs, here all five cells of that single row from
            // left to right.
            Assert.Equal(new[] { 0, 0, 1, 0, 2, 0, 3, 0, 4, 0 }, guide);
            Assert.Equal(new Vector2Int(1, 5), path[0]);
            Assert.Equal(new Vector2Int(53, 5), path[path.Count - 1]);
            Assert.Contains(new Vector2Int(27, 10), path);
            AssertWalk(data, path);
        }
    }

    [Fact]
    public void APathCostTurnsTheRouteAwayFromCostlyTiles()
    {
        using (Game game = new Game())
        {
            SceneTileData data = LoadMap(game,
                "...~...",
                "...~...",
                "...~...",
                "...~...",
                ".......");
            bool found;
            // At the default cost the route crosses the swamp at (3, 0). At cost 100 it goes round
            // through (3, 4) and touches no swamp tile.
            Assert.Contains(new Vector2Int(3, 0), Search(data, 0, 0, 6, 0, out found));
            SceneTileData.SetPathCost(Swamp, 100f);
            List<Vector2Int> path = Search(data, 0, 0, 6, 0, out found);
            Assert.True(found);
            Assert.Contains(new Vector2Int(3, 4), path);
            Assert.DoesNotContain(path, p => data.IsTileType(p.x, p.y, Swamp));
        }
    }

    [Fact]
    public void ABlockedEndIsApproachedFromColumnZero()
    {
        using (Game game = new Game())
        {
            // Only column 0 is open: the nearest open tile to the wall (1, 1) is (0, 1).
            SceneTileData data = LoadMap(game, Rows(3, 8, (x, y) => x == 0 ? '.' : '#'));
            bool found;
            List<Vector2Int> path = Search(data, 0, 7, 1, 1, out found);
            Assert.True(found);
            // Coming down from (0, 7), the path stops at (0, 2), the first open tile touching the
            // wall (1, 1).
            Assert.Equal(new Vector2Int(0, 2), path[path.Count - 1]);

            // Guide cells: only cell (0, 1) has a guide point, so a walled end in cell (2, 0) is
            // moved onto it.
            data = LoadMap(game, Rows(33, 22, (x, y) => x < 11 && y >= 11 ? '.' : '#'));
            data.GenerateGuidePoints();
            SceneTileData.GuidePoint gp = data.GetGuidePoint(0, 1);
            path = Search(data, 2, 15, 27, 5, out found);
            Assert.True(found);
            Assert.Equal(new Vector2Int(gp.x, gp.y), path[path.Count - 1]);
        }
    }

    [Fact]
    public void TheSecondGridSearchLoadsItsMapThroughResourcesAndCoversTheLastColumns()
    {
        using (Game game = new Game())
        {
            // 125 columns: 11 whole guide cells and a 12th for the last 4 columns.
            byte[] map = MapBytes(Rows(125, 3, (x, y) => x == 60 && y == 1 ? '#' : '.'));
            // Latin1 maps each byte to one character and back, so the map bytes survive being
            // stored as a string in the installed bundle.
            game.Install(("scene/bytes/field.u3d", new[] { ("field.bytes", Encoding.Latin1.GetString(map)) }));
            game.BootInstalled();
            SceneTileData data = new GameObject("Tiles").AddComponent<SceneTileData>();
            // TileDataCallBack loads the map by name through the installed resources rather than
            // from a file path.
            data.TileDataCallBack("field");
            Assert.Equal(125, data.width);
            Assert.True(data.IsBlock(60, 1));
            // TileDataSearchPaht reads the same named map and builds its own guide cells. 125 = 11
            // × 11 + 4, so it has 12 cells across, and cell 11 covers the last four columns.
            TileDataSearchPaht search = new TileDataSearchPaht("field");
            Assert.Equal(12, search.guideWidth);
            Assert.NotNull(search.GetGuidePoint(11, 0));

            // From a guide point's own tile, to the far end.
            SceneTileData.GuidePoint gp = search.GetGuidePoint(0, 0);
            Vector2Int[] path, guidePath;
            Assert.True(search.SearchPath(new Vector2Int(gp.x, gp.y), new Vector2Int(124, 1), 0, out path, out guidePath));
            Assert.Equal(new Vector2Int(gp.x, gp.y), path[0]);
            Assert.Equal(new Vector2Int(124, 1), path[path.Length - 1]);
            // Three rows make one row of cells, and the guide path passes through all 12 of them.
            Assert.Equal(12, guidePath.Length);

            // Next to a walled end with turn points reduced: already there, no path.
            SceneTileData.direction8Move = false;
            try
            {
                // (59, 0) already touches the wall (60, 1), so the search reports success with a
                // null path.
                Assert.True(search.SearchPath(new Vector2Int(59, 0), new Vector2Int(60, 1), 0, out path, out guidePath));
                Assert.Null(path);
            }
            finally { SceneTileData.direction8Move = true; }
        }
    }

    [Fact]
    public void DirectionsRoundTheEightNeighbours()
    {
        // For each of the eight directions, the offset maps back to the same direction and the
        // opposite has the negated offset. A direction is diagonal when both parts are nonzero,
        // its angle is 45 degrees per step, and its point lies on the edge or corner of a unit
        // cell centred at (0.5, 0.5).
        for (Direction8 d = Direction8.Up; d < Direction8.Max; d++)
        {
            Vector2Int offset = Direction8Utility.GetDirectionOffset(d);
            Assert.Equal(d, Direction8Utility.GetDirectionByOffset(offset.x, offset.y));
            Assert.Equal(-offset, Direction8Utility.GetDirectionOffset(Direction8Utility.GetOppositeDirection(d)));
            Assert.Equal(offset.x != 0 && offset.y != 0, Direction8Utility.IsDiagonal(d));
            Assert.Equal((int)d * 45f, Direction8Utility.GetAngleByDirection(d));
            Assert.Equal(new Vector2(0.5f + offset.x * 0.5f, 0.5f + offset.y * 0.5f), Direction8Utility.GetPointByDirection(d));
        }
        // A zero offset and Max have no direction, and angles wrap, so 450 gives Up and -30 gives
        // RightDown.
        Assert.Equal(Direction8.Max, Direction8Utility.GetDirectionByOffset(0, 0));
        Assert.Equal(Direction8.Max, Direction8Utility.GetOppositeDirection(Direction8.Max));
        Assert.Equal(Direction8.Up, Direction8Utility.GetDirectionByAngle(90 + 360));
        Assert.Equal(Direction8.RightDown, Direction8Utility.GetDirectionByAngle(-30));
    }

    static TriangleData Tri(int id, Vector2 a, Vector2 b, Vector2 c, params int[] neighbors)
    {
        // The rect is the triangle's bounding box, and the centre is the mean of its three
        // corners.
        float minX = Mathf.Min(a.x, Mathf.Min(b.x, c.x)), minY = Mathf.Min(a.y, Mathf.Min(b.y, c.y));
        float maxX = Mathf.Max(a.x, Mathf.Max(b.x, c.x)), maxY = Mathf.Max(a.y, Mathf.Max(b.y, c.y));
        return new TriangleData
        {
            m_iID = id,
            m_vecPoints = new[] { a, b, c },
            m_vecNeighbors = neighbors,
            m_cCenter = (a + b + c) / 3f,
            m_cBoxCollider = new Rect(minX, minY, maxX - minX, maxY - minY),
        };
    }

    [Fact]
    public void ANavMeshPathTurnsRoundTheCornerOfAnLAndNoneLeavesTheMesh()
    {
        using (Game game = new Game())
        {
            game.Boot();
            // An L of three 2x2 squares, two triangles each; (0,2)-(2,4) is not walkable.
            Vector2 p00 = new Vector2(0, 0), p20 = new Vector2(2, 0), p40 = new Vector2(4, 0), p02 = new Vector2(0, 2);
            Vector2 p22 = new Vector2(2, 2), p42 = new Vector2(4, 2), p24 = new Vector2(2, 4), p44 = new Vector2(4, 4);
            // Neighbour lists give the triangle across each edge, with -1 where the edge is the
            // mesh border. Triangle 6 has none, so it is an island that no path can reach.
            TriangleData[] triangles =
            {
                Tri(0, p00, p20, p22, -1, 3, 1), Tri(1, p00, p22, p02, 0, -1, -1),
                Tri(2, p20, p40, p42, -1, -1, 3), Tri(3, p20, p42, p22, 2, 4, 0),
                Tri(4, p22, p42, p44, 3, -1, 5), Tri(5, p22, p44, p24, 4, -1, -1),
                Tri(6, new Vector2(10, 10), new Vector2(11, 10), new Vector2(10, 11), -1, -1, -1),
            };
            // The scene's component and its mesh asset (the test's own class Game hides the
            // namespace Game.NavMesh from C#, so they are named by string).
            Assembly program = typeof(SceneTileData).Assembly;
            ScriptableObject mesh = ScriptableObject.CreateInstance(program.GetType("Game.NavMesh.NavMeshData"));
            mesh.GetType().GetField("triangleData").SetValue(mesh, triangles);
            GameObject go = new GameObject("NavMesh");
            Component finder = go.AddComponent(program.GetType("Game.NavMesh.NavMeshPathFinding"));
            finder.GetType().GetField("meshData").SetValue(finder, mesh);
            // One step lets the component set its static Instance, which is checked next.
            game.Step();
            Assert.Same(finder, finder.GetType().GetField("Instance").GetValue(null));

            // SeekPath takes 3D points and works in x and z, returning 2D corners and a length.
            // The gap target (1, 3) lies in the square left out of the mesh.
            object[] r = LuaManager.lua.DoString(@"local V = CS.UnityEngine.Vector3
                  local finder = CS.UnityEngine.GameObject.Find('NavMesh'):GetComponent('NavMeshPathFinding')
                  local turn, turnLength = finder:SeekPath(V(0.5, 0, 1.5), V(3.5, 0, 3))
                  local straight = finder:SeekPath(V(0.5, 0, 0.2), V(3.5, 0, 0.5))
                  local gap, gapLength = finder:SeekPath(V(0.5, 0, 1.5), V(1, 0, 3))
                  local island = finder:SeekPath(V(0.5, 0, 1.5), V(10.2, 0, 10.2))
                  return turn, turnLength, straight, gap, gapLength, island");
            // The corner (2,2) is passed one unit off the wall, along the edge it turns on.
            Assert.Equal(new[] { new Vector2(0.5f, 1.5f), new Vector2(3, 2), new Vector2(3.5f, 3) }, r[0]);
            // The two legs run from (0.5, 1.5) to (3, 2), squared length 6.25 + 0.25 = 6.5, and
            // from (3, 2) to (3.5, 3), squared length 0.25 + 1 = 1.25.
            Assert.Equal(Math.Sqrt(6.5) + Math.Sqrt(1.25), Convert.ToDouble(r[1]), 4);
            // Start and end both lie in the bottom row and see each other, so the path is just the
            // two points.
            Assert.Equal(new[] { new Vector2(0.5f, 0.2f), new Vector2(3.5f, 0.5f) }, r[2]);
            // When there is no path, SeekPath gives an empty array and a length of 0, both for the
            // gap and for the island.
            Assert.Empty((Vector2[])r[3]);
            Assert.Equal(0.0, Convert.ToDouble(r[4]));
            Assert.Empty((Vector2[])r[5]);
        }
    }

    [Fact]
    public void AnEditedNavAreaIsCheckedForCrossingEdges()
    {
        using (Game game = new Game())
        {
            dynamic area = Activator.CreateInstance(typeof(SceneTileData).Assembly.GetType("Game.NavMesh.NavEditArea"));
            foreach (Vector3 p in new[] { new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(4, 0, 4), new Vector3(0, 0, 4) })
                area.Add(new GameObject { transform = { position = p } });
            Assert.True(area.CheckLineCross());
            // Swapping two corners makes a bow tie whose diagonals cross at (2, 2).
            area.m_lstPoints[2].transform.position = new Vector3(0, 0, 4);
            area.m_lstPoints[3].transform.position = new Vector3(4, 0, 4);
            // The crossing makes CheckLineCross return false.
            Assert.False(area.CheckLineCross());
        }
    }

    [Fact]
    public void LuaFollowsABezierThroughPathController()
    {
        using (Game game = new Game())
        {
            game.Boot();
            object[] r = LuaManager.lua.DoString(@"local P = CS.Framework.PathController
                  local V = CS.UnityEngine.Vector3
                  local points = P.GetList()
                  points:Add(V(0, 0, 0)) points:Add(V(0, 1, 0)) points:Add(V(1, 1, 0)) points:Add(V(1, 0, 0))
                  local curve = P.InitBezier(points)
                  return P.GetBezierPoint(curve, 0), P.GetBezierPoint(curve, 0.5), P.GetBezierPoint(curve, 1.2)");
            // The four points act as cubic control points. At t = 0.5 the weights 1/8, 3/8, 3/8,
            // 1/8 give x = 3/8 + 1/8 = 0.5 and y = 3/8 + 3/8 = 0.75. t = 1.2 is expected to give
            // the last point.
            Assert.Equal(Vector3.zero, r[0]);
            Assert.Equal(new Vector3(0.5f, 0.75f, 0), r[1]);
            Assert.Equal(new Vector3(1, 0, 0), r[2]);
        }
    }

    [Fact]
    public void APickupAddedFromLuaFliesToItsTargetAndStops()
    {
        using (Game game = new Game())
        {
            game.Boot();
            Transform player = new GameObject("Player").transform;
            player.position = new Vector3(4, 0, 3);
            LuaManager.lua.DoString(@"pickup = CS.UnityEngine.GameObject('Pickup')
                  local fly = pickup:AddComponent(typeof(CS.Framework.MoveToPlayer))
                  fly.targetTrans = CS.UnityEngine.GameObject.Find('Player').transform");
            GameObject pickup = GameObject.Find("Pickup");
            game.Step();
            Assert.True(pickup.activeSelf);
            // After one step the position matches 0.05 × (4, 1.2, 3), the player position raised
            // by 1.2.
            Assert.Equal(new Vector3(0.2f, 0.06f, 0.15f), pickup.transform.position, new Vec3Near());
            // The pickup deactivates itself once it is near that raised point.
            Assert.True(game.StepUntil(() => !pickup.activeSelf));
            Assert.True(Vector3.Distance(pickup.transform.position, new Vector3(4, 1.2f, 3)) < 0.1f);

            GameObject lost = new GameObject("Lost");
            // Without a targetTrans the component turns its object off on the first step.
            lost.AddComponent<MoveToPlayer>();
            game.Step();
            Assert.False(lost.activeSelf);
        }
    }

    [Fact]
    public void LuaPicksTheObjectUnderTheCursorAndTheGroundAlongTheRay()
    {
        using (Game game = new Game())
        {
            game.Boot();
            Camera cam = new GameObject("Camera").AddComponent<Camera>();
            // The camera looks down at 45 degrees onto the unit box at the origin, and the mouse
            // sits on the screen point of the origin.
            cam.transform.position = new Vector3(0, 10, -10);
            cam.transform.LookAt(Vector3.zero);
            GameObject box = new GameObject("Box");
            box.AddComponent<BoxCollider>();
            box.layer = 8;
            Input.mousePosition = cam.WorldToScreenPoint(Vector3.zero);

            object[] r = LuaManager.lua.DoString(@"local cam = CS.UnityEngine.GameObject.Find('Camera'):GetComponent(typeof(CS.UnityEngine.Camera))
                  local P = CS.Framework.PhysicsEx
                  local hit, x, y, z = P.MouseRaycast(cam)
                  local other = P.MouseRaycast(cam, 1)
                  local down = P.PointDirectionRaycast(CS.UnityEngine.Vector3(0, 5, 0), CS.UnityEngine.Vector3(0, -1, 0), 256)
                  local at = P.CameraPointRaycast(cam, CS.UnityEngine.Vector3(0.2, 0, 0.2), 256)
                  return hit, x, y, z, other, down, at");
            Assert.Same(box, r[0]);
            // The ray from (0, 10, -10) runs along (0, -1, 1) and first meets the box at its top
            // front edge, y = 0.5 and z = -0.5.
            Assert.Equal(new Vector3(0, 0.5f, -0.5f), new Vector3(Convert.ToSingle(r[1]), Convert.ToSingle(r[2]), Convert.ToSingle(r[3])), new Vec3Near());
            // Mask 1 covers only layer 0, so the box on layer 8 is missed; 256 is 1 << 8, the
            // box's layer.
            Assert.Null(r[4]);
            Assert.Same(box, r[5]);
            Assert.Same(box, r[6]);

            // The ground under a point of a tile map rising one unit a column, looked at straight
            // down: 0.2 west of tile (3, 5)'s centre it is 2.8 high.
            SceneTileData tiles = LoadMap(game, Rows(8, 8, (x, y) => '.'));
            // Heights are stored with x running fastest, so every tile in column x holds 100·x.
            // The camera straight above (3.3, 5.6), with the mouse at screen centre, casts a
            // vertical ray.
            tiles.heights = Enumerable.Range(0, 64).Select(i => (short)(100 * (i % 8))).ToArray();
            tiles.maxHeight = 7;
            cam.transform.position = new Vector3(3.3f, 10, 5.6f);
            cam.transform.rotation = Quaternion.Euler(90, 0, 0);
            Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            r = LuaManager.lua.DoString(@"local cam = CS.UnityEngine.GameObject.Find('Camera'):GetComponent(typeof(CS.UnityEngine.Camera))
                  return CS.Framework.PhysicsEx.LinearCastGround(cam)");
            Assert.Equal(new Vector3(3.3f, 2.8f, 5.6f), new Vector3(Convert.ToSingle(r[0]), Convert.ToSingle(r[1]), Convert.ToSingle(r[2])), new Vec3Near());
        }
    }

    class Vec3Near : IEqualityComparer<Vector3>
    {
        /// <summary>
        /// Vectors closer than 0.01 count as equal. GetHashCode returns 0 for all of them, so only
        /// Equals decides.
        /// </summary>
        public bool Equals(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 0.01f; }
        public int GetHashCode(Vector3 v) { return 0; }
    }
}
