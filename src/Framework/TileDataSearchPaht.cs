/*
 * Loads a tile grid from a byte asset and answers path queries on it with A*, using a coarse layer
 * of guide points for long routes. The constructor starts from a 1x1 placeholder, reads the asset
 * (width, height, then row-major tile flags) and builds one guide point per 11x11 cell. Each guide
 * point stores, per Direction8, the tile-path length to the neighbouring guide point, or 10000
 * when there is no link. SearchPath uses a plain tile search for short trips or when there is no
 * guide data. Otherwise it joins start-to-guide, guide-to-guide and guide-to-end tile paths in the
 * shared static tempPath. The static A* method objects are shared; each search sets their data and
 * target fields just before calling AStar.Search.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 导表数据加载类
    /// </summary>
    public class TileDataSearchPaht
    {
        /// <summary>
        /// Map size in tiles. It stays 1x1 when the asset is empty or holds fewer than two ints.
        /// </summary>
        private int width;
        private int height;
        /// <summary>
        /// Tile flags in row-major order, read as tiles[width * y + x]. Each value is tested
        /// bitwise against SceneTileData type masks.
        /// </summary>
        private int[] tiles;
        /// <summary>
        /// Number of guide cells across and down. Each cell covers GUIDE_POINT_SIZE tiles, rounded
        /// up at the map edge.
        /// </summary>
        public int guideWidth;
        public int guideHeight;
        /// <summary>
        /// One entry per guide cell at index guideWidth * y + x. The entry is null where
        /// CalcBestTile found no walkable tile in the cell.
        /// </summary>
        public SceneTileData.GuidePoint[] guidePoints;
        /// <summary>
        /// Keys (y * 10000 + x) of every guide point's tile. They are read by the
        /// nearest-guide-point search to test arrival.
        /// </summary>
        private HashSet<int> m_GuidePointTiles;
        /// <summary>
        /// Edge length of a guide cell in tiles. Tile coordinates map to a cell by integer
        /// division, so tile (25, 40) lies in cell (2, 3).
        /// </summary>
        public const int GUIDE_POINT_SIZE = 11;

        /// <summary>
        /// The order matters: GenerateGuidePoints reads width, height and tiles, so the asset must
        /// be loaded first.
        /// </summary>
        public TileDataSearchPaht(string mapPath)
        {
            width = 1;
            height = 1;
            tiles = new int[width * height];

            TileDataCallBack(mapPath);
            GenerateGuidePoints();
        }

        public void TileDataCallBack(string id)
        {
            // The format string gives a path such as "Scene/bytes/<id>.bytes". The request is
            // disposed only after its bytes have been parsed.
            string assetPath = string.Format("{0}/bytes/{1}.bytes", "Scene", id);
            var req = ResourceManager.LoadAsset(assetPath, typeof(TextAsset));
            LoadAssets((req.res as TextAsset).bytes);
            req.Dispose();
        }

        private void LoadAssets(byte[] byteData)
        {
            if (byteData == null || byteData.Length == 0)
            {
                return;
            }

            // The first two ints are width and height. Every later int is one tile, so tile k
            // (from 0) comes from intDatas[k + 2].
            var intDatas = bytesToInt(byteData, 0);
            if (intDatas.Length < 2)
                return;

            this.width = intDatas[0];
            this.height = intDatas[1];
            for (int i = 2; i < intDatas.Length; ++i)
            {
                // The tile array is reallocated on the first pass, once width and height are
                // known. Later passes keep it.
                if (tiles.Length != width * height)
                {
                    tiles = new int[width * height];
                }

                if (tiles[i - 2] != intDatas[i])
                {
                    tiles[i - 2] = intDatas[i];
                }
            }
        }

        /// <summary>
        /// byte 转 int
        /// </summary>
        /// <param name="src"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        static int[] bytesToInt(byte[] src, int offset)
        {
            // Any trailing bytes past a multiple of four are ignored. For example, 10 bytes give
            // two ints.
            int[] mValue = new int[src.Length / 4];
            for (int i = 0; i < src.Length / 4; i++)
            {
                // Each int is assembled little-endian: the byte at offset is the lowest 8 bits.
                int data = (src[offset] & 0xFF)
                    | ((src[offset + 1] & 0xFF) << 8)
                    | ((src[offset + 2] & 0xFF) << 16)
                    | ((src[offset + 3] & 0xFF) << 24);
                mValue[i] = data;
                offset += 4;
            }
            return mValue;
        }

        public void GenerateGuidePoints()
        {
            // Rounds up when the width leaves a partly filled cell. For example, width 100 gives
            // 100 / 11 = 9, and 100 % 11 != 0, so guideWidth becomes 10.
            guideWidth = width / GUIDE_POINT_SIZE;
            if (width % GUIDE_POINT_SIZE != 0)
                guideWidth++;

            guideHeight = height / GUIDE_POINT_SIZE;
            if (height % GUIDE_POINT_SIZE != 0)
                guideHeight++;

            // Cells are filled in two passes. The first pass creates every guide point, and the
            // second links neighbours, so a neighbour exists before a link is written to it.
            guidePoints = new SceneTileData.GuidePoint[guideWidth * guideHeight];
            // 先初始化引导点
            for (int y = 0; y < guideHeight; ++y)
            {
                for (int x = 0; x < guideWidth; ++x)
                {
                    SceneTileData.GuidePoint gp = null;
                    int ptx, pty;
                    if (CalcBestTile(x, y, out ptx, out pty))
                    {
                        gp = new SceneTileData.GuidePoint();
                        gp.x = ptx;
                        gp.y = pty;
                        // Each slot of the eight is indexed by (int)Direction8. The value 10000
                        // marks "no link", because SearchGuidePathMethod.CanMove only accepts
                        // distances below 9999.
                        gp.distances = new float[8];
                        for (int i = 0; i < gp.distances.Length; ++i)
                            gp.distances[i] = 10000;
                    }
                    // A null entry is stored when the cell has no usable tile. Later lookups
                    // through GetGuidePoint treat that cell as absent.
                    guidePoints[guideWidth * y + x] = gp;
                }
            }

            // 计算可抵达的引导点
            for (int y = 0; y < guideHeight; ++y)
            {
                for (int x = 0; x < guideWidth; ++x)
                {
                    SceneTileData.GuidePoint gp = guidePoints[guideWidth * y + x];
                    if (gp == null) continue;

                    for (Direction8 dir = Direction8.Up; dir < Direction8.Max; ++dir)
                    {
                        var offset = Direction8Utility.GetDirectionOffset(dir);
                        // This keeps only offsets with x > 0, or x == 0 with y > 0, so each
                        // neighbouring pair is searched once. The result is then written into both
                        // points below.
                        if (offset.x <= 0 && (offset.x != 0 || offset.y <= 0)) continue;
                        var neighbor = GetGuidePoint(x + offset.x, y + offset.y);

                        Vector2Int[] path;
                        // The tile search between neighbouring guide tiles is capped at 484 steps.
                        // A link is recorded only when it succeeds.
                        if (neighbor != null && SearchTilePath(
                                    new Vector2Int(gp.x, gp.y),
                                    new Vector2Int(neighbor.x, neighbor.y),
                                    out path, 484))
                        {
                            // The Euclidean path length goes into gp's slot for dir and into the
                            // neighbour's slot for the opposite direction, keeping links
                            // symmetric.
                            float dist = CalcPathDistance(path);
                            gp.distances[(int)dir] = dist;
                            neighbor.distances[(int)Direction8Utility.GetOppositeDirection(dir)] = dist;
                        }
                    }
                }
            }

            // The set is cleared so that InitGuidePointTiles rebuilds it from the new guide points
            // instead of returning early.
            m_GuidePointTiles = null; 

            InitGuidePointTiles();
        }

        private void InitGuidePointTiles()
        {
            // The set is built lazily and only once. An empty set is rebuilt on every call, for
            // example when no cell had a valid guide point.
            if(m_GuidePointTiles != null && m_GuidePointTiles.Count > 0)
                return;

            m_GuidePointTiles = new HashSet<int>();
            foreach(var item in guidePoints)
            {
                if(IsValidGuidePoint(item))
                {
                    // The key packs the tile into one int. For example, tile (5, 3) gives 30005.
                    // Keys stay distinct while x < 10000.
                    m_GuidePointTiles.Add(item.y * 10000 + item.x);
                }
            }
        }

        public bool CheckRange(int tx, int ty)
        {
            return tx >= 0 && tx < width && ty >= 0 && ty < height;
        }

        public int GetTileType(int tx, int ty)
        {
            // Off-map tiles report type 0, so IsBlock is false for them. Searches rely on
            // CheckRange to keep moves inside the map.
            if (!CheckRange(tx, ty))
                return 0;
            return tiles[width * ty + tx];
        }

        public bool IsTileType(int tx, int ty, int type)
        {
            int tileType = GetTileType(tx, ty);
            // This is a bitwise test, so it matches when any bit of type is set. For example, type
            // 0b0100 matches tile 0b0110.
            return (tileType & type) != 0;
        }

        public bool IsBlock(int tx, int ty)
        {
            return IsTileType(tx, ty, SceneTileData.blockType);
        }

        public SceneTileData.GuidePoint GetGuidePoint(int gx, int gy)
        {
            // Out-of-range cells, null entries and points without distances all give null. Callers
            // therefore use null to mean "no guide point here".
            if (gx < 0 || gx >= guideWidth || gy < 0 || gy >= guideHeight) return null;
            int gpIndex = guideWidth * gy + gx;
            if (gpIndex >= guidePoints.Length) return null;
            var gp = guidePoints[gpIndex];
            if (!IsValidGuidePoint(gp))
                return null;
            return gp;
        }

        public SceneTileData.GuidePoint GetGuidePoint(Vector2Int p)
        {
            return GetGuidePoint(p.x, p.y);
        }

        public bool IsValidGuidePoint(SceneTileData.GuidePoint gp)
        {
            return gp != null && gp.distances != null && gp.distances.Length != 0;
        }

        public bool IsGuidePointTile(Vector2Int tile)
        {
            // This uses the same key packing as InitGuidePointTiles. The set must have been built
            // first; SearchNearstGuidePoint ensures that.
            int key = tile.y * 10000 + tile.x;
            return m_GuidePointTiles.Contains(key);
        }

        public bool IsGuideDataEnabled()
        {
            // When this is false, SearchPath skips the guide layer and always does a single tile
            // search.
            return guideWidth > 0;
        }

        /// <summary>
        /// 计算最适合的寻路点
        /// 1、优先从配置上取
        /// 2、其次从周围取
        /// </summary>
        /// <param name="gx"></param>
        /// <param name="gy"></param>
        /// <param name="tx"></param>
        /// <param name="ty"></param>
        private bool CalcBestTile(int gx, int gy, out int tx, out int ty)
        {
            // This is the top-left tile of cell (gx, gy). For example, cell (2, 1) starts at tile
            // (22, 11).
            int startx = gx * GUIDE_POINT_SIZE;
            int starty = gy * GUIDE_POINT_SIZE;

            // The first pass scans row by row and takes the first unblocked tile carrying the
            // configured guide-point flag. The scan is skipped when no flag is configured.
            if (SceneTileData.guidePointType != 0)
            {
                //优先搜索配置的寻路点类型
                for (int i = 0; i < GUIDE_POINT_SIZE; ++i)
                {
                    for (int j = 0; j < GUIDE_POINT_SIZE; ++j)
                    {
                        int px = startx + j;
                        int py = starty + i;
                        if (IsTileType(px, py, SceneTileData.guidePointType)
                            && !IsBlock(px, py))
                        {
                            tx = px;
                            ty = py;
                            return true;
                        }
                    }
                }
            }


            // The fallback flood-fills each connected walkable region inside the cell and keeps
            // the largest. Tiles already in a region are skipped as seeds.
            List<Vector2Int> best = null;
            List<Vector2Int> checkTiles = new List<Vector2Int>();
            for (int i = 0; i < GUIDE_POINT_SIZE; ++i)
            {
                for (int j = 0; j < GUIDE_POINT_SIZE; ++j)
                {
                    var p = new Vector2Int(startx + j, starty + i);
                    // Cells on the right or bottom edge can extend past the map. Those tiles are
                    // skipped here and also rejected inside GetArrivableTiles.
                    if (!CheckRange(p.x, p.y) || checkTiles.Contains(p))
                        continue;

                    var points = new List<Vector2Int>();
                    if (GetArrivableTiles(gx, gy, p, points))
                    {
                        // A region of 60 or more tiles is accepted at once. Setting i to
                        // GUIDE_POINT_SIZE together with the break ends both loops.
                        if (points.Count >= 60)
                        {
                            best = points;
                            i = GUIDE_POINT_SIZE;
                            break;
                        }

                        // A tie in size keeps the earlier region, because only a strictly larger
                        // count replaces best.
                        checkTiles.AddRange(points);
                        if (best == null || points.Count > best.Count)
                            best = points;
                    }
                }
            }


            if (best != null && best.Count > 0)
            {
                Vector2Int center = new Vector2Int(0, 0);
                foreach (var p in best)
                    center += p;
                // The region's centroid is rounded to a tile. For example, tiles (0,0), (1,0) and
                // (2,0) sum to (3,0), and dividing by 3 gives (1,0).
                center.x = Mathf.RoundToInt((float)center.x / best.Count);
                center.y = Mathf.RoundToInt((float)center.y / best.Count);

                // The centroid can lie outside an irregular region, so the region tile closest to
                // it is returned instead.
                var b = FindNearstTile(best, center);
                tx = b.x;
                ty = b.y;
                return true;
            }

            // This is reached only when the cell has no walkable in-map tile. The caller then
            // stores null for the cell.
            tx = ty = 0;
            return false;
        }

        /// <summary>
        /// 填充区域内能直接到达的点到list中
        /// </summary>
        /// <param name="gx"></param>
        /// <param name="gy"></param>
        /// <param name="tile"></param>
        /// <param name="tiles"></param>
        /// <returns></returns>
        private bool GetArrivableTiles(int gx, int gy, Vector2Int tile, List<Vector2Int> tiles)
        {
            int lgx = tile.x - gx * GUIDE_POINT_SIZE;
            int lgy = tile.y - gy * GUIDE_POINT_SIZE;
            // The fill is limited to one 11x11 cell. It returns false for tiles outside the cell
            // or the map, blocked tiles, and tiles already collected, and true only for the seed
            // of a new region.
            if (lgx < 0 || lgx >= GUIDE_POINT_SIZE || lgy < 0 || lgy >= GUIDE_POINT_SIZE)
                return false;

            if (!CheckRange(tile.x, tile.y) || IsBlock(tile.x, tile.y))
                return false;

            if (tiles.Contains(tile))
                return false;

            // The tile is added before recursing, so a neighbour that leads back to it stops at
            // the Contains check. The fill spreads in all eight directions.
            tiles.Add(tile);
            for (Direction8 dir = Direction8.Up; dir < Direction8.Max; ++dir)
            {
                GetArrivableTiles(gx, gy,
                    tile + Direction8Utility.GetDirectionOffset(dir),
                    tiles);
            }
            return true;
        }

        private Vector2Int FindNearstTile(List<Vector2Int> tiles, Vector2Int tile)
        {
            Vector2Int best = tiles[0];
            var distance = Vector2.Distance(best, tile);
            for (int i = 1; i < tiles.Count; ++i)
            {
                var temp = Vector2.Distance(tiles[i], tile);
                // A strict comparison means that among equally close tiles the earliest in the
                // list wins.
                if (distance > temp)
                {
                    distance = temp;
                    best = tiles[i];
                }
            }

            return best;
        }

        /// <summary>
        /// One instance is shared by all calls and all instances of this class. Each call
        /// overwrites data and target before searching.
        /// </summary>
        private static SearchTilePathMethod m_SearchTilePathMethod = new SearchTilePathMethod();
        private bool SearchTilePath(Vector2Int start, Vector2Int end, out Vector2Int[] path, int maxStep = 3000)
        {
            m_SearchTilePathMethod.data = this;
            m_SearchTilePathMethod.target = end;
            return AStar.Search(start, out path, m_SearchTilePathMethod, maxStep);
        }

        private static SearchGuidePathMethod m_SearchGuidePathMethod = new SearchGuidePathMethod();
        private bool SearchGuidePath(Vector2Int start, Vector2Int end, out Vector2Int[] path)
        {
            m_SearchGuidePathMethod.data = this;
            m_SearchGuidePathMethod.target = end;
            return AStar.Search(start, out path, m_SearchGuidePathMethod);
        }

        private static SearchNearestGuidePointMethod m_SearchNearestGuidePointMethod = new SearchNearestGuidePointMethod();
        private bool SearchNearstGuidePoint(Vector2Int start, out Vector2Int[] path)
        {
            // This makes sure the guide-tile set exists, because the search's arrival test reads
            // it.
            InitGuidePointTiles();

            m_SearchNearestGuidePointMethod.data = this;
            return AStar.Search(start, out path, m_SearchNearestGuidePointMethod);
        }

        /// <summary>
        /// 寻路：距离较远时先走引导点路径，再拼接地块路径
        /// </summary>
        public bool SearchPath(Vector2Int start, Vector2Int end, int stopRange, out Vector2Int[] path, out Vector2Int[] guidePath)
        {
            path = null;
            guidePath = null;
            // The target is clamped onto the map first. For example, (-3, 500) on a 100x100 map
            // becomes (0, 99).
            end.x = Mathf.Clamp(end.x, 0, width - 1);
            end.y = Mathf.Clamp(end.y, 0, height - 1);

            if (start == end)
                return true;

            // stopRange is a Chebyshev distance. When the start is already within it, the call
            // succeeds with no path.
            if (stopRange > 0 && TileDistance(start, end) <= stopRange)
                return true;

            bool endBlocked = false;
            // When an exact destination is blocked, the target is moved. With guide data and no
            // guide point in the end's cell, it moves to the tile of a nearby cell's guide point.
            if (stopRange == 0 && IsBlock(end.x, end.y))
            {
                int gx = end.x / GUIDE_POINT_SIZE;
                int gy = end.y / GUIDE_POINT_SIZE;
                endBlocked = true;
                var endGp = GetGuidePoint(gx, gy);
                if (endGp == null && IsGuideDataEnabled())
                {
                    var guidePos = FindAroundCanMovePos(new Vector2Int(gx, gy),
                        pos => GetGuidePoint(pos.x, pos.y) != null);
                    endGp = GetGuidePoint(guidePos.x, guidePos.y);
                    if (endGp != null)
                        end = new Vector2Int(endGp.x, endGp.y);
                }
                else
                {
                    // Otherwise the nearest tile meeting the condition is found, and the target
                    // becomes one unit from it toward the blocked end. For example, with end
                    // (10,10) and walkable tile (13,10), toEnd is (-3,0), so near is (12,10).
                    // stopRange becomes 1, so the path halts next to it.
                    var walkable = FindAroundCanMovePos(end,
                        pos => !IsBlock(pos.x, pos.y) && pos.x >= 0 && pos.y >= 0);
                    Vector2 toEnd = end - walkable;
                    Vector2 near = (Vector2)walkable + toEnd.normalized;
                    end = new Vector2Int((int)near.x, (int)near.y);
                    stopRange = 1;
                }
            }

            // Without guide data a single tile search with the default 3000-step cap is used. The
            // result depends only on trimming.
            if (!IsGuideDataEnabled())
            {
                SearchTilePath(start, end, out path);
                bool result = TrimPath(ref path, end, stopRange);
                if (!SceneTileData.direction8Move && path != null)
                    OptimizeTurnPoint(ref path);
                return result;
            }

            // For a Manhattan distance below useGuidePointDistance, a capped tile search is tried
            // first. If it fails or does not reach the target, routing falls through to the guide
            // layer.
            if (Mathf.Abs(end.x - start.x) + Mathf.Abs(end.y - start.y) < useGuidePointDistance)
            {
                SearchTilePath(start, end, out path, maxSearchTileStep);
                if (TrimPath(ref path, end, stopRange))
                {
                    if (!SceneTileData.direction8Move && path != null)
                        OptimizeTurnPoint(ref path);
                    return true;
                }
            }

            Vector2Int[] startPath;
            // The start must reach some guide tile. For the end side, a failure returns
            // endBlocked, which is true only when the end was moved above; the path is then left
            // null.
            if (!SearchNearstGuidePoint(start, out startPath))
                return false;

            Vector2Int[] endPath;
            if (!SearchNearstGuidePoint(end, out endPath))
                return endBlocked;

            // When a search yields an empty path, the point itself is treated as the guide tile.
            Vector2Int startTile = startPath.Length == 0 ? start : startPath[startPath.Length - 1];
            Vector2Int endTile = endPath.Length == 0 ? end : endPath[endPath.Length - 1];
            // Guide tiles are converted to cell coordinates, because SearchGuidePath runs on the
            // cell grid.
            var startGuide = new Vector2Int(startTile.x / GUIDE_POINT_SIZE, startTile.y / GUIDE_POINT_SIZE);
            var endGuide = new Vector2Int(endTile.x / GUIDE_POINT_SIZE, endTile.y / GUIDE_POINT_SIZE);

            Vector2Int[] guides;
            if (!SearchGuidePath(startGuide, endGuide, out guides))
                return false;
            guidePath = guides;

            int first = 0;
            int last = guides != null ? guides.Length : 0;
            // With more than three guide cells, start and end each try to link straight to the
            // second guide point. On success, first and last shrink the guide walk to match.
            if (guides != null && guides.Length > 3)
            {
                // 起点和终点尝试直接连到第二个引导点，跳过最近的引导点
                if (startPath.Length != 0)
                {
                    var gp = GetGuidePoint(guides[1]);
                    Vector2Int[] shortcut;
                    if (SearchTilePath(start, new Vector2Int(gp.x, gp.y), out shortcut, maxSearchTileStep))
                    {
                        startPath = shortcut;
                        first++;
                    }
                }

                if (endPath.Length != 0)
                {
                    // endPath runs from end toward the guide, so it is reversed when appended
                    // below.
                    var gp = GetGuidePoint(guides[last - 2]);
                    Vector2Int[] shortcut;
                    if (SearchTilePath(end, new Vector2Int(gp.x, gp.y), out shortcut, maxSearchTileStep))
                    {
                        endPath = shortcut;
                        last--;
                    }
                }
            }

            // tempPath is a static list shared with OptimizeTurnPoint. It is cleared here and
            // copied out with ToArray before any later reuse.
            tempPath.Clear();
            if (startPath.Length != 0)
            {
                // Each appended piece drops its last tile, because the next piece is expected to
                // begin with that joining tile.
                tempPath.AddRange(startPath);
                tempPath.RemoveAt(tempPath.Count - 1);
            }

            if (guides != null)
            {
                // This holds the substitute tile chosen for a blocked destination guide tile, so
                // the next segment starts where this one ended. -1 means none.
                Vector2Int replacedTile = -Vector2Int.one;
                for (int i = first; i < last - 1; ++i)
                {
                    var fromGp = GetGuidePoint(guides[i]);
                    var toGp = GetGuidePoint(guides[i + 1]);
                    if (fromGp == null || toGp == null)
                        continue;

                    var fromTile = new Vector2Int(fromGp.x, fromGp.y);
                    if (replacedTile.x >= 0)
                    {
                        fromTile = replacedTile;
                        replacedTile = -Vector2Int.one;
                    }

                    var toTile = new Vector2Int(toGp.x, toGp.y);
                    int bestX, bestY;
                    // A guide tile can be blocked at query time. In that case a fresh best tile
                    // for the cell is computed and used as the segment target.
                    if (IsBlock(toTile.x, toTile.y) && CalcBestTile(guides[i + 1].x, guides[i + 1].y, out bestX, out bestY))
                    {
                        toTile = new Vector2Int(bestX, bestY);
                        replacedTile = toTile;
                    }

                    // A blocked start tile is replaced by a tile already on the collected path, so
                    // the segment starts somewhere walkable.
                    if (IsBlock(fromTile.x, fromTile.y) && tempPath.Count > 1)
                        fromTile = tempPath[tempPath.Count - 2];

                    Vector2Int[] segment;
                    // Any segment that fails aborts the whole search with no path.
                    if (!SearchTilePath(fromTile, toTile, out segment, 0) || segment == null)
                        return false;

                    tempPath.AddRange(segment);
                    tempPath.RemoveAt(tempPath.Count - 1);
                }
            }

            if (endPath.Length != 0)
            {
                // endPath is appended in reverse, so the route ends at end.
                for (int i = endPath.Length - 1; i >= 0; --i)
                    tempPath.Add(endPath[i]);
            }
            else
            {
                tempPath.Add(end);
            }

            path = tempPath.ToArray();
            // Trimming applies stopRange to the joined path. Turn points are thinned only when
            // movement is not eight-directional.
            bool found = TrimPath(ref path, end, stopRange);
            if (!SceneTileData.direction8Move && path != null)
                OptimizeTurnPoint(ref path);
            return found;
        }

        private static float TileDistance(Vector2Int start, Vector2Int end)
        {
            // This is the Chebyshev distance. For example, (0,0) and (3,5) give 5.
            return Mathf.Max(Mathf.Abs(start.x - end.x), Mathf.Abs(start.y - end.y));
        }

        //寻路使用引导点的条件1
        public static int useGuidePointDistance = 100;
        //寻路使用引导点的条件2，总步数
        public static int maxSearchTileStep = 1000;
        /// <summary>
        /// This scratch list is reused by SearchPath and OptimizeTurnPoint, so its contents are
        /// valid only until the next such call.
        /// </summary>
        public static List<Vector2Int> tempPath = new List<Vector2Int>();

        private class SearchTilePathMethod : AStarMethod
        {
            public TileDataSearchPaht data;
            public Vector2Int target;

            public override int GetG(Vector2Int point, Direction8 direction)
            {
                if (!Direction8Utility.IsDiagonal(direction))
                {
                    // A straight step costs 10 and a diagonal step costs 14, which scales 1 and
                    // about √2 to integers.
                    return 10;
                }
                return 14;
            }

            public override int GetH(Vector2Int point)
            {
                // The heuristic is the Manhattan distance times 10, in the same units as GetG.
                return (Mathf.Abs(target.x - point.x) + Mathf.Abs(target.y - point.y)) * 10;
            }

            public override int GetGOnTurn()
            {
                // Each change of direction adds 5 to the cost, which favours straighter tile
                // paths.
                return 5;
            }

            public override bool CanMove(Vector2Int point, Vector2Int next)
            {
                // Only the target tile of a move is checked. The path's start tile can itself be
                // blocked.
                if (!data.CheckRange(next.x, next.y))
                    return false;
                return !data.IsBlock(next.x, next.y);
            }

            public override bool IsArrive(Vector2Int point)
            {
                return point == target;
            }
        };

        private class SearchGuidePathMethod : AStarMethod
        {
            public TileDataSearchPaht data;
            public Vector2Int target;

            public override int GetG(Vector2Int point, Direction8 direction)
            {
                // The stored Euclidean link length is scaled by 10 to match the heuristic's units.
                // Cells without a guide point cost nothing here.
                var gp = data.GetGuidePoint(point.x, point.y);
                if (gp != null)
                    return (int)(gp.distances[(int)direction] * 10);
                return 0;
            }

            public override int GetH(Vector2Int point)
            {
                var gp = data.GetGuidePoint(point.x, point.y);
                var targetGp = data.GetGuidePoint(target.x, target.y);
                if (gp == null || targetGp == null)
                {
                    // This large cost pushes cells without a guide point to the back of the
                    // search.
                    return 100000000;
                }

                // The estimate is the Manhattan distance in tiles between the guide tiles, not
                // between the cells.
                return (Mathf.Abs(targetGp.x - gp.x) + Mathf.Abs(targetGp.y - gp.y)) * 10;
            }

            public override int GetGOnTurn()
            {
                return 0;
            }

            public override bool CanMove(Vector2Int point, Vector2Int next)
            {
                var gp = data.GetGuidePoint(point.x, point.y);
                if (gp != null)
                {
                    // GetDirectionByOffset yields Max for offsets that are not one of the eight
                    // neighbours. Such moves and unlinked directions (value 10000 or 0) are
                    // refused.
                    Direction8 dir = Direction8Utility.GetDirectionByOffset(next.x - point.x, next.y - point.y);
                    if (dir != Direction8.Max)
                    {
                        float dis = gp.distances[(int)dir];
                        return dis != 0 && dis < 9999;
                    }
                }
                return false;
            }

            public override bool IsArrive(Vector2Int point)
            {
                return point == target;
            }
        };

        private class SearchNearestGuidePointMethod : AStarMethod
        {
            public TileDataSearchPaht data;

            public override int GetG(Vector2Int point, Direction8 direction)
            {
                if (!Direction8Utility.IsDiagonal(direction))
                {
                    return 10;
                }
                return 14;
            }

            public override int GetH(Vector2Int point)
            {
                // With a zero heuristic the search expands by cost alone and stops at the first
                // guide tile it reaches.
                return 0;
            }

            public override int GetGOnTurn()
            {
                // A large turn penalty makes the route to the nearest guide tile prefer straight
                // runs.
                return 50;
            }

            public override bool CanMove(Vector2Int point, Vector2Int next)
            {
                if (!data.CheckRange(next.x, next.y))
                    return false;
                return !data.IsBlock(next.x, next.y);
            }

            public override bool IsArrive(Vector2Int point)
            {
                // Arrival means reaching any guide point tile through the packed key set, not a
                // single target.
                return data.IsGuidePointTile(point);
            }
        };


        #region BresenhamTestFunc

        delegate bool BresenhamTestFunc(int x, int y);

        private bool IsNotBlock(int x, int y)
        {
            return !IsBlock(x, y);
        }

        /// <summary>
        /// 寻找最近的可到达的坐标点
        /// 两个函数只能在可通行区域内使用
        /// </summary>
        /// <returns>是否有结果</returns>
        private bool FindNearestLine(ref Vector2Int tile, Vector2Int start)
        {
            // The probe is clamped onto the map. It then walks from tile toward start and takes
            // the first unblocked tile on that line.
            tile.x = Mathf.Clamp(tile.x, 0, width - 1);
            tile.y = Mathf.Clamp(tile.y, 0, height - 1);

            int resx, resy;
            if (BresenhamTest(tile.x, tile.y, start.x, start.y, IsNotBlock, out resx, out resy))
            {
                tile = new Vector2Int(resx, resy);
                return true;
            }

            return false;
        }

        private Vector2Int CheckBorderTileType(Vector2Int AxisPos, bool dir, int r, Func<Vector2Int, bool> result)
        {
            // Offsets 1 to r-1 are tried. With dir true the scan runs along x, otherwise along y,
            // and at each offset the positive side is checked before the negative side.
            for (int i = 1; i < r; i++)
            {
                if (dir)
                {
                    Vector2Int up = Vector2Int.right * (AxisPos.x + i) + Vector2Int.up * AxisPos.y;
                    Vector2Int down = Vector2Int.right * (AxisPos.x - i) + Vector2Int.up * AxisPos.y;
                    if (result(up))
                    {
                        return up;
                    }

                    if (result(down))
                    {
                        return down;
                    }
                }
                else
                {
                    Vector2Int right = Vector2Int.right * AxisPos.x + Vector2Int.up * (AxisPos.y + i);
                    Vector2Int left = Vector2Int.right * AxisPos.x + Vector2Int.up * (AxisPos.y - i);
                    if (result(right))
                    {
                        return right;
                    }

                    if (result(left))
                    {
                        return left;
                    }
                }
            }

            // -1 means nothing was found.
            return -Vector2Int.one;
        }

        /// <summary>
        /// 找到结束坐标 条件
        /// </summary>
        private Vector2Int FindAroundCanMovePos(Vector2Int endPos, Func<Vector2Int, bool> condition)
        {
            int r2 = 1;
            Vector2Int res = -Vector2Int.one;
            // Rings of radius 1 to 255 are checked in turn. For example, with radius 2 around
            // (10,10), the axis points are (12,10), (8,10), (10,12) and (10,8).
            for (; r2 < 256; r2++)
            {
                Vector2Int[] borderPs = new Vector2Int[4];
                borderPs[0] = Vector2Int.right * (endPos.x + r2) + Vector2Int.up * endPos.y;
                borderPs[1] = Vector2Int.right * (endPos.x - r2) + Vector2Int.up * endPos.y;
                borderPs[2] = Vector2Int.right * endPos.x + Vector2Int.up * (endPos.y + r2);
                borderPs[3] = Vector2Int.right * endPos.x + Vector2Int.up * (endPos.y - r2);

                //1，先检查正中间
                for (int i = 0; i < borderPs.Length; i++)
                {
                    if (condition(borderPs[i]))
                    {
                        res = borderPs[i];
                        return res;
                    }
                }

                //2，检查最外边对应网格边上点(四个角落)有没有符合条件的点,距离逐渐增加，基本上循环一轮就返回值了
                for (int i = 0; i < borderPs.Length; i++)
                {
                    if (i < 2)
                    {
                        // From the left and right axis points the scan runs along y, and from the
                        // up and down points along x. Together they cover the ring's edges out to
                        // the corners.
                        res = CheckBorderTileType(borderPs[i], false, r2 + 1, condition);
                        if (res.x >= 0)
                        {
                            return res;
                        }
                    }
                    else
                    {
                        res = CheckBorderTileType(borderPs[i], true, r2 + 1, condition);
                        if (res.x >= 0)
                        {
                            return res;
                        }
                    }
                }
            }

            //没有找到符合条件的点
            if (res.x < 0)
            {
                // When no ring has a match, the original point is returned. Callers re-check it
                // with their own condition or lookup.
                res = endPos;
            }

            return res;
        }
        #endregion

        /// <summary>
        /// 直线检测算法
        /// 用于查找直线路径上从start开始到第一个地块，使用func检测
        /// </summary>
        private static bool BresenhamTest(int x0, int y0,
                int x1, int y1, BresenhamTestFunc func,
                out int x, out int y)
        {
            // Steps run along the longer axis, and the error term decides when the shorter axis
            // also moves. Each tile is tested before moving, so (x1, y1) itself is never tested.
            x = x0;
            y = y0;
            int dx = x1 - x0;
            int dy = y1 - y0;
            int adx = x1.CompareTo(x0); // 有正负
            int ady = y1.CompareTo(y0); // 有正负
            int XR = adx;
            int YR = 0;
            int P = dx * adx;
            int Q = dy * ady;
            // On a tie the y axis is treated as major. With equal spans every step is diagonal.
            if (P <= Q)
            {
                P = dy * ady;
                Q = dx * adx;
                XR = 0;
                YR = ady;
            }

            // For example, from (0,0) to (4,2): P = 4, Q = 2 and start = 2. The tiles tested are
            // (0,0), (1,1), (2,1) and (3,2).
            int start = P >> 1;
            for (var i = 0; i < P; ++i)
            {
                if (func(x, y))
                    return true;
                start += Q;
                if (start >= P)
                {
                    start -= P;
                    x += adx;
                    y += ady;
                }
                else
                {
                    x += XR;
                    y += YR;
                }
            }
            return false;
        }

        private static bool TrimPath(ref Vector2Int[] path, Vector2Int end, int distance)
        {
            // A path with fewer than two tiles counts as failure, including a null result from the
            // search.
            if (path == null || path.Length < 2)
                return false;

            // An exact target is reached only if the last tile is end. The path is left unchanged.
            if (distance == 0)
                return path[path.Length - 1] == end;

            // The path is cut after the first tile within distance of end. For example, with
            // distance 2, end (10,0) and path (5,0) through (9,0), it keeps (5,0) to (8,0).
            for (int i = 0; i < path.Length; ++i)
            {
                if (TileDistance(path[i], end) <= distance)
                {
                    // If the first tile is already in range there is nothing to walk, so path
                    // becomes null while the result is still true.
                    if (i < 1)
                        path = null;
                    else
                        Array.Resize(ref path, i + 1);
                    return true;
                }
            }

            return false;
        }

        private bool CheckPahtConnect(Vector2Int[] path)
        {
            // A path passes when each consecutive pair differs by at most 1 on both axes, as in an
            // eight-connected walk. Empty and one-tile paths pass.
            for (int i = 0; i < path.Length; i++)
            {
                int num = i - 1;
                if (num >= 0)
                {
                    if (Math.Abs(path[i].x - path[num].x) > 1 ||
                        Math.Abs(path[i].y - path[num].y) > 1)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private static Vector2Int[] GetAroundGuidePoints(Vector2Int p)
        {
            // Index 0 is p's own cell. The next three are the neighbours toward the half of the
            // cell p lies in. For example, p (14,30) is in cell (1,2); x offset 3 gives -1 and y
            // offset 8 gives +1, so the result is (1,2), (0,2), (1,3) and (0,3).
            var guidePoints = new Vector2Int[4];
            guidePoints[0].Set(p.x / GUIDE_POINT_SIZE, p.y / GUIDE_POINT_SIZE);
            int xOffset = p.x - guidePoints[0].x * GUIDE_POINT_SIZE;
            xOffset = xOffset <= GUIDE_POINT_SIZE / 2 ? -1 : 1;
            int yOffset = p.y - guidePoints[0].y * GUIDE_POINT_SIZE;
            yOffset = yOffset <= GUIDE_POINT_SIZE / 2 ? -1 : 1;
            guidePoints[1].x = guidePoints[0].x + xOffset;
            guidePoints[1].y = guidePoints[0].y;
            guidePoints[2].x = guidePoints[0].x;
            guidePoints[2].y = guidePoints[0].y + yOffset;
            guidePoints[3].x = guidePoints[0].x + xOffset;
            guidePoints[3].y = guidePoints[0].y + yOffset;
            return guidePoints;
        }

        private float CalcGuidePathDistance(Vector2Int[] path)
        {
            if (path == null || path.Length < 2)
                return 0;
            float length = 0;
            // The stored link lengths between consecutive guide cells are added up. Pairs with a
            // missing guide point or non-neighbouring points are skipped, and an unlinked
            // direction adds its 10000.
            for (int i = 0; i < path.Length - 1; ++i)
            {
                var gp1 = GetGuidePoint(path[i]);
                var gp2 = GetGuidePoint(path[i + 1]);
                if (gp1 != null && gp2 != null)
                {
                    var dir = Direction8Utility.GetDirectionByOffset(gp2.x - gp1.x, gp2.y - gp1.y);
                    if (dir != Direction8.Max)
                        length += gp1.distances[(int)dir];
                }
            }
            return length;
        }

        private static float CalcPathDistance(Vector2Int[] path)
        {
            if (path == null || path.Length < 2)
                return 0;
            float length = 0;
            for (int i = 0; i < path.Length - 1; ++i)
            {
                // Each step adds its Euclidean length. For example, (0,0), (1,1), (2,1) gives
                // about 1.414 + 1 = 2.414.
                length += (path[i + 1] - path[i]).magnitude;
            }

            return length;
        }

        private void OptimizeTurnPoint(ref Vector2Int[] path)
        {
            // The array is copied into the shared tempPath, thinned in place and copied back out.
            tempPath.Clear();
            tempPath.AddRange(path);
            OptimizeTurnPoint(tempPath);
            path = tempPath.ToArray();
        }

        private void OptimizeTurnPoint(List<Vector2Int> path)
        {
            if (path.Count > 1)
            {
                // For each kept point, the farthest later point reachable in a straight line is
                // found, and the points between are removed. Consecutive entries can therefore end
                // up more than one tile apart.
                for (int start = 0; start < path.Count - 2; ++start)
                {
                    for (int end = path.Count - 1; end > start + 1; --end)
                    {
                        if (CheckLineMove(path[start], path[end]))
                        {
                            path.RemoveRange(start + 1, end - start - 1);
                            break;
                        }
                    }
                }
            }
        }

        public bool CheckLineMove(Vector2Int start, Vector2Int end)
        {
            // The number of samples is the Chebyshev length. The start tile itself is never
            // tested.
            int length = Mathf.Max(Mathf.Abs(end.x - start.x), Mathf.Abs(end.y - start.y));
            if (length == 0)
                return true;
            float stepx = (float)(end.x - start.x) / length;
            float stepy = (float)(end.y - start.y) / length;
            // Sampling starts at the tile centre. For example, (0,0) to (4,2) steps by (1, 0.5)
            // and tests tiles (1,1), (2,1), (3,2) and (4,2).
            float x = start.x + 0.5f, y = start.y + 0.5f;
            for (int i = 0; i < length; ++i)
            {
                x += stepx;
                y += stepy;
                if (IsBlock((int)x, (int)y))
                    return false;
            }
            return true;
        }
    }
}
