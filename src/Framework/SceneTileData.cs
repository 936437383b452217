/*
 * Holds a tile map of bit-flag types and per-tile heights, answers block, type and height queries,
 * and finds tile paths with A*. LoadAssets fills the tiles from little-endian ints: width, height,
 * then the tiles. Guide data splits the map into 11-by-11 cells, picks one reachable tile per cell
 * and stores searched distances to neighboring cells. SearchPath runs a direct tile search when
 * guide data is absent or the target is near. Otherwise it joins a leg from the start to a guide
 * point, tile legs between the guide points that a cell-level search finds, and a leg from the
 * last guide point to the end. The A* method objects, scratch lists, block mask and cost table are
 * static, shared by every instance and overwritten by each search, and guide points must exist
 * before guide routing can succeed.
 */
namespace Framework {
    using System.Collections.Generic;
    using System;
    using UnityEngine;
    using UnityEngine.Scripting;
    using XLua;
    using System.IO;

    public class SceneTileData : MonoBehaviour {

        /// <summary>
        /// Set in Awake, so it refers to whichever component awoke last.
        /// </summary>
        public static SceneTileData instance = null;
        //最大值
        public const float MAX_HEIGHT = 300f;
        //最小值
        public const float MIN_HEIGHT = -300f;
        //默认高度
        public const float DEFAULT_HEIGHT = 0f;
        //高度的精度（0.01f）
        public const float HEIGHT_PRECISION = 0.01f;
        //顶点高度的精度（0.0001f）
        public const float VERTEXHEIGHT_PRECISION = 0.0001f;
        /// <summary>
        /// Map size in tiles; tiles and heights are read at index width * y + x, so width is the
        /// row stride.
        /// </summary>
        [HideInInspector]
        public int width;
        [HideInInspector]
        public int height;

        /// <summary>
        /// One int of type bits per tile, row-major; Resize and LoadAssets replace the array, while
        /// Set, Add and RemoveTileType edit single entries and ignore coordinates outside the map.
        /// </summary>
        [HideInInspector]
        public int[] tiles;

        /// <summary>
        /// These objects keep the data and target of the last search that set them, since each
        /// Search helper assigns those fields just before calling AStar.Search.
        /// </summary>
        private static SearchTilePathMethod m_SearchTilePathMethod = new SearchTilePathMethod();
        private static SearchGuidePathMethod m_SearchGuidePathMethod = new SearchGuidePathMethod();
        private static SearchNearestGuidePointMethod m_SearchNearestGuidePointMethod = new SearchNearestGuidePointMethod();

        /// <summary>
        /// Manhattan distance in tiles below which SearchPath first tries a plain tile search;
        /// start (0,0) and end (30,15) give 45, which is under 50.
        /// </summary>
        public static int useGuidePointDistance = 50;
        /// <summary>
        /// Step limit for the short direct search and for the legs that reconnect the start and end
        /// to inner guide points.
        /// </summary>
        public static int maxSearchTileStep = 1000;

        /// <summary>
        /// Scratch lists for SearchPath; their contents last only until the next call.
        /// </summary>
        private static List<Vector2Int> m_TempPath = new List<Vector2Int>();
        private static List<Vector2Int> m_BestStartPath = new List<Vector2Int>();
        private static List<Vector2Int> m_BestEndPath = new List<Vector2Int>();

        /// <summary>
        /// Mask tested by IsBlock: a tile blocks when it shares any bit with it, so the default 3
        /// blocks tiles with bit 0 or bit 1 set.
        /// </summary>
        public static int blockType = 3;
        /// <summary>
        /// When nonzero, CalcBestTile first returns the first unblocked tile in the cell whose type
        /// shares a bit with this mask, scanning row by row from the cell's low corner.
        /// </summary>
        public static int guidePointType = 0;
        public static int maxSearchPathStep = 800;
        /// <summary>
        /// When false, SearchPath passes its tile path through OptimizeTurnPoint, which drops every
        /// point that a clear straight line lets it skip.
        /// </summary>
        public static bool direction8Move = true; // 切换地表寻路的算法

        /// <summary>
        /// Buffers filled by the overloads that return flat lists and by guide point linking; every
        /// call overwrites them.
        /// </summary>
        public static List<Vector2Int> tempPath = new List<Vector2Int>();
        public static List<Vector2Int> tempGuidePath = new List<Vector2Int>();
        /// <summary>
        /// Cost table that SetPathCost only appends to; nothing here removes entries, so setting
        /// the same type twice makes both multipliers apply.
        /// </summary>
        private static List<PathCost> pathCosts = new List<PathCost>();

        /// <summary>
        /// World units per tile edge, used by the world-tile conversions and by height sampling.
        /// </summary>
        public float tileSize = 1f;

        /// <summary>
        /// Tile heights in steps of HEIGHT_PRECISION, so a stored 150 means 1.5; ignored unless the
        /// array has exactly width * height entries.
        /// </summary>
        [HideInInspector]
        public short[] heights;
        [HideInInspector]
        public float minHeight;
        [HideInInspector]
        public float maxHeight;
        [HideInInspector]
        public short[] verticesHeights;

        /// <summary>
        /// Side of a guide cell in tiles, so a full cell spans 121 tiles.
        /// </summary>
        public const int GUIDE_POINT_SIZE = 11;
        /// <summary>
        /// Cell counts round up so partial edge strips still get cells: width 100 gives 100 / 11 =
        /// 9 with remainder 1, so 10. A guideWidth of 0 means no guide data.
        /// </summary>
        [HideInInspector]
        public int guideWidth;
        [HideInInspector]
        public int guideHeight;
        /// <summary>
        /// Row-major at guideWidth * gy + gx; a cell with no walkable tile holds null.
        /// </summary>
        [HideInInspector]
        public GuidePoint[] guidePoints;
        /// <summary>
        /// Keys y * 10000 + x of the tiles that hold valid guide points, built on demand by
        /// InitGuidePointTiles and cleared when a guide point moves so that it is rebuilt.
        /// </summary>
        private HashSet<int> m_GuidePointTiles;

        /// <summary>
        /// Rebuilds guide data in two passes: every cell first gets its representative tile, then
        /// neighboring cells are linked, because a link needs both of its ends placed.
        /// </summary>
        public void GenerateGuidePoints() {

            RecordObject("Genereate GuidePoints");

            guideWidth = width / GUIDE_POINT_SIZE;
            if (width % GUIDE_POINT_SIZE != 0) ++guideWidth;

            guideHeight = height / GUIDE_POINT_SIZE;
            if (height % GUIDE_POINT_SIZE != 0) ++guideHeight;

            guidePoints = new GuidePoint[guideWidth * guideHeight];

            // 先生成导航点
            for (int gy = 0; gy < guideHeight; ++gy) {
                for (int gx = 0; gx < guideWidth; ++gx) {
                    GuidePoint gp = null;
                    int tx, ty;
                    if (CalcBestTile(gx, gy, out tx, out ty)) {
                        gp = new GuidePoint();
                        gp.x = tx;
                        gp.y = ty;
                        // Every direction starts at INVALID_DISTANCE, which the guide search
                        // treats as no link because it only follows distances below 9999.
                        gp.distances = new float[8];
                        for (int i = 0; i < gp.distances.Length; ++i) {
                            gp.distances[i] = GuidePoint.INVALID_DISTANCE;
                        }
                    }

                    guidePoints[guideWidth * gy + gx] = gp;
                }
            }

            // 再连接导航点
            for (int gy = 0; gy < guideHeight; ++gy) {
                for (int gx = 0; gx < guideWidth; ++gx) {
                    var gp = guidePoints[guideWidth * gy + gx];
                    if (gp != null) {
                        for (Direction8 d = Direction8.Up; d < Direction8.Max; ++d) {
                            var offset = Direction8Utility.GetDirectionOffset(d);
                            // Only neighbor offsets with positive x, or zero x and positive y, are
                            // searched here, so each pair of cells is searched from one side and
                            // the distance is written into both points under opposite directions.
                            if (offset.x > 0 || offset.x == 0 && offset.y > 0) {
                                var otherGp = GetGuidePoint(gx + offset.x, gy + offset.y);
                                if (otherGp != null) {
                                    // The tile search is capped at 484 steps; when it fails, both
                                    // entries keep INVALID_DISTANCE and the two cells stay
                                    // unlinked.
                                    if (SearchTilePath(new Vector2Int(gp.x, gp.y), new Vector2Int(otherGp.x, otherGp.y), tempPath, 484)) {
                                        // The distance is the walked length of the found path, so
                                        // a diagonal step counts about 1.414 and a straight step
                                        // 1.
                                        var distance = CalcPathDistance(tempPath);
                                        gp.distances[(int)d] = distance;
                                        otherGp.distances[(int)Direction8Utility.GetOppositeDirection(d)] = distance;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // InitGuidePointTiles returns early while its set is non-empty, so the old set is
            // dropped to make it rebuild from the new positions.
            m_GuidePointTiles = null;

            InitGuidePointTiles();
        }

        /// <summary>
        /// Chooses the guide tile of cell (gx, gy) and returns false when the cell has no walkable
        /// tile; the range checks skip the part of an edge cell that lies past the map edge.
        /// </summary>
        private bool CalcBestTile(int gx, int gy, out int tx, out int ty) {
            int rangeX = gx * GUIDE_POINT_SIZE;
            int rangeY = gy * GUIDE_POINT_SIZE;

            if (guidePointType != 0) {
                for (int by = 0; by < GUIDE_POINT_SIZE; ++by) {
                    for (int bx = 0; bx < GUIDE_POINT_SIZE; ++bx) {
                        int stx = rangeX + bx;
                        int sty = rangeY + by;
                        if (IsTileType(stx, sty, guidePointType) && IsBlock(stx, sty) == false) {
                            tx = stx;
                            ty = sty;
                            return true;
                        }
                    }
                }
            }

            // 这个range内以第一个无障碍格子为母点，确保有一块大范围区域可到达,得到可用的区域
            List<Vector2Int> bestArrivableTiles = null;
            // Tiles of regions already measured and found too small, so each such region is
            // flood-filled once rather than once per tile.
            List<Vector2Int> checkedTiles = new List<Vector2Int>();
            for (int by = 0; by < GUIDE_POINT_SIZE; ++by) {
                for (int bx = 0; bx < GUIDE_POINT_SIZE; ++bx) {
                    var stx = rangeX + bx;
                    var sty = rangeY + by;

                    var start = new Vector2Int(stx, sty);
                    if (CheckRange(stx, sty) && checkedTiles.Contains(start) == false) {
                        List<Vector2Int> tiles = new List<Vector2Int>();
                        if (GetArrivableTiles(gx, gy, start, tiles)) {

                            // A region of 60 or more tiles is taken at once; setting by to
                            // GUIDE_POINT_SIZE before the break ends the outer loop too.
                            if (tiles.Count >= 60) {
                                bestArrivableTiles = tiles;
                                by = GUIDE_POINT_SIZE;
                                break;
                            } else {
                                checkedTiles.AddRange(tiles);

                                // Otherwise the largest region so far wins, and on equal size the
                                // one found first stays.
                                if (bestArrivableTiles == null || tiles.Count > bestArrivableTiles.Count) {
                                    bestArrivableTiles = tiles;
                                }
                            }
                        }
                    }
                }
            }

            if (bestArrivableTiles != null && bestArrivableTiles.Count > 0) {
                // 得到一个可用的区域后取重心点(重心点作最后结果可能会出来的点在区域外)
                var center = new Vector2Int(0, 0);
                foreach (var t in bestArrivableTiles) {
                    center += t;
                }
                // The rounded average tile: region tiles (0,0), (1,0), (2,0) and (2,1) sum to
                // (5,1), and dividing by 4 gives (1.25, 0.25), which rounds to (1,0).
                // FindNearstTile then snaps this to the region tile closest by straight-line
                // distance, since the average can fall outside an L-shaped region.
                center.x = Mathf.RoundToInt((float)center.x / (float)bestArrivableTiles.Count);
                center.y = Mathf.RoundToInt((float)center.y / (float)bestArrivableTiles.Count);

                // 计算距离中心点最近的可用区域内的点来计算导航点
                var t1 = FindNearstTile(bestArrivableTiles, center);
                tx = t1.x;
                ty = t1.y;
                return true;
            }

            // Both outputs are zeroed because out parameters must be assigned; the caller stores
            // null for this cell.
            tx = ty = 0;
            return false;
        }

        /// <summary>
        /// This is a recursive 8-direction flood fill confined to the block of guide cell (gx, gy).
        /// It returns false when the start tile is outside the block or the map, blocked or already
        /// collected.
        /// Contains on a list makes each step linear in the region size, so a full block costs up
        /// to 121 squared checks.
        /// </summary>
        private bool GetArrivableTiles(int gx, int gy, Vector2Int tile, List<Vector2Int> tiles) {
            // Tile position relative to the cell's low corner, which must stay within 0 to 10 on
            // both axes.
            var offset = tile - new Vector2Int(gx * GUIDE_POINT_SIZE, gy * GUIDE_POINT_SIZE);
            if (offset.x < 0 || offset.x >= GUIDE_POINT_SIZE) return false;
            if (offset.y < 0 || offset.y >= GUIDE_POINT_SIZE) return false;

            if (!CheckRange(tile.x, tile.y) || IsBlock(tile.x, tile.y)) return false;

            // This membership test also stops the recursion from looping, since neighbors point
            // back at each other.
            if (tiles.Contains(tile)) return false;

            tiles.Add(tile);

            for (Direction8 i = Direction8.Up; i < Direction8.Max; ++i) {
                // Results of the neighbor calls are ignored; only the tiles they add to the list
                // matter.
                GetArrivableTiles(gx, gy, tile + Direction8Utility.GetDirectionOffset(i), tiles);
            }
            return true;
        }

        /// <summary>
        /// Requires a non-empty list because it reads tiles[0]; on equal distance the earlier tile
        /// is kept.
        /// </summary>
        private Vector2Int FindNearstTile(List<Vector2Int> tiles, Vector2Int tile) {

            Vector2Int result = tiles[0];
            var minDis = Vector2Int.Distance(result, tile);
            for (int i = 1; i < tiles.Count; ++i) {
                var d = Vector2Int.Distance(tiles[i], tile);
                if (minDis > d) {
                    minDis = d;
                    result = tiles[i];
                }
            }

            return result;
        }

        /// <summary>
        /// Points the shared method at this map and the target, then lets AStar.Search fill path
        /// from start; the same method object serves every caller.
        /// </summary>
        private bool SearchTilePath(Vector2Int start, Vector2Int end, List<Vector2Int> path, int maxStep = 5000) {
            m_SearchTilePathMethod.data = this;
            m_SearchTilePathMethod.target = end;
            return AStar.Search(start, path, m_SearchTilePathMethod, maxStep);
        }

        /// <summary>
        /// Works in guide-cell coordinates, where each node is a cell and the links are the stored
        /// distances.
        /// </summary>
        private bool SearchGuidePath(Vector2Int start, Vector2Int end, List<Vector2Int> path) {
            m_SearchGuidePathMethod.data = this;
            m_SearchGuidePathMethod.target = end;
            return AStar.Search(start, path, m_SearchGuidePathMethod, 0);
        }

        /// <summary>
        /// With a zero heuristic the search grows by cost until it stands on any tile in
        /// m_GuidePointTiles, so the path ends at a reachable guide point; the set is built first
        /// because the arrival test reads it.
        /// </summary>
        private bool SearchNearstGuidePoint(Vector2Int start, List<Vector2Int> path) {
            InitGuidePointTiles();
            m_SearchNearestGuidePointMethod.data = this;
            return AStar.Search(start, path, m_SearchNearestGuidePointMethod, 0);
        }

        // stopRange 为停留的距离，是格子的距离
        public bool SearchPath(Vector2Int start, Vector2Int end, int stopRange, List<Vector2Int> path, List<Vector2Int> guidePath) {

            // Outputs are cleared first so the early returns leave them empty; a failed inner leg
            // later returns with the path only partly built.
            path.Clear();
            guidePath.Clear();

            // Only the end is clamped into the map; the start is used as given.
            end.x = Mathf.Clamp(end.x, 0, width - 1);
            end.y = Mathf.Clamp(end.y, 0, height - 1);

            // Already there: returns true with an empty path.
            if (start == end) return true;
            // Close enough by Chebyshev distance: start (0,0), end (3,2) and stopRange 3 give 3,
            // so it returns true with an empty path.
            if (stopRange > 0 && TileDistance(start, end) <= stopRange) return true;

            //终点在
            bool isEndBlock = false;

            // 如果目标点在阻挡点, 找最近可行的点
            if (stopRange == 0 && IsBlock(end.x, end.y)) {
                //找到点的所在的导航格子 格子内部是否可行走点
                int gridtempX = (int)Mathf.Floor(end.x / GUIDE_POINT_SIZE);
                // Integer division already gives the cell, so end (25,40) lies in cell (2,3).
                int gridtempY = (int)Mathf.Floor(end.y / GUIDE_POINT_SIZE);
                // Marks that the end lay on a blocked tile, which lets a later failure to reach a
                // guide point from the end still count as success.
                isEndBlock = true;
                if (GetGuidePoint(gridtempX, gridtempY) == null) {
                    //场景物件偏移
                    if (IsGuideDataEnabled()) {
                        Vector2Int initPos = Vector2Int.right * gridtempX + Vector2Int.up * gridtempY;
                        initPos = FindAroundCanMovePos(initPos, (Vector2Int pos) => {
                            return GetGuidePoint(pos.x, pos.y) != null;
                        });

                        // If no cell within 255 cells qualifies, FindAroundCanMovePos returns the
                        // original cell, which has no guide point, and the end stays as it is.
                        GuidePoint gs = GetGuidePoint(initPos.x, initPos.y);
                        if (gs != null) end = Vector2Int.right * gs.x + Vector2Int.up * gs.y;
                    } else {
                        // Without guide data, the nearest unblocked tile found outward from the
                        // end is taken, then moved one unit back toward the end and truncated. For
                        // end (10,10) and free tile (13,10), the unit step (-1,0) gives (12,10).
                        Vector2Int newPos = FindAroundCanMovePos(end, (Vector2Int pos) => {
                            return IsBlock(pos.x, pos.y) == false && pos.x >= 0 && pos.y >= 0;
                        });

                        Vector2 dir = (Vector2)(end - newPos);
                        Vector2 temp = (Vector2)newPos + dir.normalized;

                        end = Vector2Int.right * (int)temp.x + Vector2Int.up * (int)temp.y;

                        //不需要过分靠近目标
                        stopRange = 1;
                    }

                } else {
                    //地形Block
                    Vector2Int newPos = FindAroundCanMovePos(end, (Vector2Int pos) => {
                        return IsBlock(pos.x, pos.y) == false && pos.x >= 0 && pos.y >= 0;
                    });

                    // Same adjustment when the end's cell has a guide point; a diagonal step such
                    // as (0.707, 0.707) from (13,12) truncates back to (13,12), and the stop range
                    // of 1 lets the path stop next to the new end.
                    Vector2 dir = (Vector2)(end - newPos);
                    Vector2 direction = (Vector2)newPos + dir.normalized;

                    end = Vector2Int.right * (int)direction.x + Vector2Int.up * (int)direction.y;

                    //不需要过分靠近目标
                    stopRange = 1;
                }
            }

            // 无位点数据的寻路
            if (IsGuideDataEnabled() == false) {
                // Without guide data the tile search uses its default limit of 5000 steps, and
                // TrimPath alone decides the result.
                SearchTilePath(start, end, path);
                bool result = TrimPath(path, end, stopRange);
                if (!direction8Move) {
                    OptimizeTurnPoint(path);
                }

                return result;
            }

            // Near targets try a capped direct search first; if TrimPath rejects it, control falls
            // through to guide routing, which clears and rebuilds the path.
            if (Mathf.Abs(end.x - start.x) + Mathf.Abs(end.y - start.y) < useGuidePointDistance) {
                SearchTilePath(start, end, path, maxSearchTileStep);
                if (TrimPath(path, end, stopRange)) {
                    if (!direction8Move) {
                        OptimizeTurnPoint(path);
                    }
                    return true;
                }
            }

            // 找最近的可用导航点
            if (SearchNearstGuidePoint(start, m_BestStartPath) == false) return false;
            // Both legs run outward to the nearest guide point; the end leg goes from the end
            // toward its guide point and is reversed when appended.
            if (SearchNearstGuidePoint(end, m_BestEndPath) == false) {
                // An end that lay on a blocked tile returns true here without a guide route being
                // built.
                if (isEndBlock) {
                    //终点如果是阻挡点,走到的位置是导航点，移动距离不做界限(unity的导航点线一般不靠近地形建筑)
                    return true;
                }
                //非阻挡点的向导航点直接返回fase
                return false;

            }

            // 从最近的导航点(此时是一个格子点，没有精确到具体的点)开始，寻找导航点(得到大体的路线)
            Vector2Int navBegin = m_BestStartPath.Count == 0 ? start : m_BestStartPath[m_BestStartPath.Count - 1];
            // Each leg's last tile is a guide point tile; an empty leg falls back to the start or
            // end itself.
            Vector2Int navEnd = m_BestEndPath.Count == 0 ? end : m_BestEndPath[m_BestEndPath.Count - 1];

            // Tile to cell by integer division, for example tile (25,40) to cell (2,3).
            Vector2Int guideNavBegin = new Vector2Int(navBegin.x / GUIDE_POINT_SIZE, navBegin.y / GUIDE_POINT_SIZE);
            Vector2Int guideNavEnd = new Vector2Int(navEnd.x / GUIDE_POINT_SIZE, navEnd.y / GUIDE_POINT_SIZE);
            if (SearchGuidePath(guideNavBegin, guideNavEnd, guidePath) == false) return false;

            // The inner legs join guidePath entries from pointer up to pointerEnd - 1; the
            // shortcut below can narrow this range at each end.
            int pointer = 0;
            var pointerEnd = guidePath.Count != 0 ? guidePath.Count : 0;

            // 导航优化，连接到完美位置
            if (guidePath.Count > 3) {
                // 找寻最近的导航点
                if (m_BestStartPath.Count != 0) {
                    // With more than three cells, the start is joined straight to the second guide
                    // point and the end to the second-to-last, skipping the first and last cells
                    // when those searches succeed. For five cells c0 to c4, pointer becomes 1 and
                    // pointerEnd 4, so the inner legs run c1 to c2 to c3.
                    var gp = GetGuidePoint(guidePath[1]);
                    if (SearchTilePath(start, new Vector2Int(gp.x, gp.y), m_TempPath, maxSearchTileStep)) {
                        m_BestStartPath.Clear();
                        m_BestStartPath.AddRange(m_TempPath);
                        ++pointer;
                    }
                }

                if (m_BestEndPath.Count != 0) {
                    var gp = GetGuidePoint(guidePath[pointerEnd - 2]);
                    if (SearchTilePath(end, new Vector2Int(gp.x, gp.y), m_TempPath, maxSearchTileStep)) {
                        m_BestEndPath.Clear();
                        m_BestEndPath.AddRange(m_TempPath);
                        --pointerEnd;
                    }
                }
            }

            // The path is rebuilt from the legs, and earlier contents from the direct attempt are
            // discarded.
            path.Clear();
            //第一段路径
            if (m_BestStartPath.Count != 0) {
                // The start leg's last tile is also the first tile of the next leg, so it must
                // appear only once.
                path.AddRange(m_BestStartPath);
                //删除掉最后一个点
                path.RemoveAt(path.Count - 1);
            }

            if (guidePath.Count != 0) {
                Vector2Int nextTile = -Vector2Int.one;
                // Each step joins guide point i to i + 1, for i from pointer up to pointerEnd - 2.
                for (int i = pointer; i < pointerEnd - 1; ++i) {
                    var gp = GetGuidePoint(guidePath[i]);
                    var nextGp = GetGuidePoint(guidePath[i + 1]);
                    if (gp != null && nextGp != null) {
                        Vector2Int start1 = Vector2Int.right * gp.x + Vector2Int.up * gp.y;
                        // A replacement tile chosen for a blocked guide point in the previous step
                        // becomes the start of this step; x is -1 while there is none.
                        if (nextTile.x >= 0) {
                            start1.x = nextTile.x;
                            start1.y = nextTile.y;

                            nextTile = -Vector2Int.one;
                        }

                        Vector2Int end1 = Vector2Int.right * nextGp.x + Vector2Int.up * nextGp.y;
                        //如果是城墙则使用以前的方式寻路
                        if (IsBlock(end1.x, end1.y)) {
                            // 重新计算best tile
                            int x1;
                            int y1;
                            // The neighbor's stored tile can be blocked when tiles changed after
                            // guide generation; the cell's best tile is then recomputed and also
                            // used as the start of the next leg.
                            if (CalcBestTile(guidePath[i + 1].x, guidePath[i + 1].y, out x1, out y1)) {
                                end1.x = x1;
                                end1.y = y1;

                                nextTile = Vector2Int.right * x1 + Vector2Int.up * y1;
                            }
                        }

                        // A blocked start tile is swapped for the second-to-last point already in
                        // the path, when the path holds at least two points.
                        start1 = (IsBlock(start1.x, start1.y) && path.Count > 1) ? path[path.Count - 2] : start1;
                        if (SearchTilePath(start1, end1, m_TempPath, 0) && m_TempPath.Count != 0) {

                            path.AddRange(m_TempPath);
                            // 删除掉最后一个点
                            path.RemoveAt(path.Count - 1);
                        }
                        else {
                            // Any failed leg ends the search with false and the path built so far.
                            return false;
                        }
                    }
                }
            }

            if (m_BestEndPath.Count != 0) {

                // The end leg runs from the end to a guide point, so it is appended backwards to
                // finish at the end.
                for (int i = m_BestEndPath.Count - 1; i >= 0; --i) {
                    path.Add(m_BestEndPath[i]);
                }
            }
            else {
                path.Add(end);
            }

            // With a stop range of 0 this final trim only checks that the path ends on the end
            // tile.
            bool isOk = TrimPath(path, end, stopRange);
            if (!direction8Move) {
                OptimizeTurnPoint(path);
            }
            return isOk;
        }

        /// <summary>
        /// Chebyshev distance, the number of 8-way steps on an open grid: (0,0) to (3,5) gives 5.
        /// </summary>
        private static float TileDistance(Vector2Int start, Vector2Int end) {
            return Mathf.Max(Mathf.Abs(start.x - end.x), Mathf.Abs(start.y - end.y));
        }

        private bool IsNotBlock(int x, int y) {
            return !IsBlock(x, y);
        }

        private bool FindNearestLine(ref Vector2Int tile, Vector2Int start) {
            tile.x = Mathf.Clamp(tile.x, 0, width - 1);
            tile.y = Mathf.Clamp(tile.y, 0, height - 1);

            int x, y;
            if (BresenhamTest(tile.x, tile.y, start.x, start.y, IsNotBlock, out x, out y)) {
                tile = new Vector2Int(x, y);
                return true;
            }

            return false;
        }


        //以不可行走点为中心，r为半径，进行判定空点的位置
        Vector2Int CheckBorderTileType(Vector2Int AxisPos, bool dir, int r, Func<Vector2Int, bool> result) {

            // Checks tiles at distances 1 to r - 1 along one axis from AxisPos, horizontal when
            // dir is true and vertical when false, testing the positive side first; returns
            // (-1,-1) when none passes.
            for (int c = 1; c < r; c++) {
                if (dir) {
                    Vector2Int tempP = Vector2Int.right * (AxisPos.x + c) + Vector2Int.up * (AxisPos.y);
                    Vector2Int tempP1 = Vector2Int.right * (AxisPos.x - c) + Vector2Int.up * (AxisPos.y);
                    if (result(tempP)) {
                        return tempP;
                    }
                    if (result(tempP1)) {
                        return tempP1;
                    }
                } else {
                    Vector2Int tempP = Vector2Int.right * (AxisPos.x) + Vector2Int.up * (AxisPos.y + c);
                    Vector2Int tempP1 = Vector2Int.right * (AxisPos.x) + Vector2Int.up * (AxisPos.y - c);
                    if (result(tempP)) {
                        return tempP;
                    }
                    if (result(tempP1)) {
                        return tempP1;
                    }
                }

            }
            return -Vector2Int.one;


        }

        /// <summary>
        /// Grows square rings around endPos for r from 1 to 255. Each ring first tests the four
        /// axis tiles at distance r, then scans sideways from each of them. For r = 2 around
        /// (10,10) it tests (12,10), (8,10), (10,12) and (10,8), then (12,11), (12,9), (12,12),
        /// (12,8) and so on. The first tile meeting the condition is returned, else endPos.
        /// </summary>
        Vector2Int FindAroundCanMovePos(Vector2Int endPos, Func<Vector2Int, bool> condition) {
            //从障碍点的中心向外扩散，寻找 中心点的同一个x轴上或者是y轴上的 非阻挡点
            int r = 1;
            Vector2Int final_pos = -Vector2Int.one;
            for (; r < 256; r++) {

                var points = new Vector2Int[4]
                {
                    Vector2Int.right * (endPos.x+r)+Vector2Int.up *(endPos.y),
                    Vector2Int.right * (endPos.x-r)+Vector2Int.up *(endPos.y),
                    Vector2Int.right * (endPos.x)+Vector2Int.up *(endPos.y + r),
                    Vector2Int.right * (endPos.x)+Vector2Int.up *(endPos.y -r),
                };
                for (int i = 0; i < points.Length; i++) {
                    if (condition(points[i])) {
                        final_pos = points[i];
                        return final_pos;
                    }
                }

                for (int i = 0; i < points.Length; i++) {
                    // The two x-axis points are scanned vertically and the two y-axis points
                    // horizontally, which together cover the ring's four edges.
                    if (i < 2) {
                        final_pos = CheckBorderTileType(points[i], false, r + 1, condition);
                        // An x of -1 means not found; the callers' conditions reject tiles off
                        // the map's low edges.
                        if (final_pos.x >= 0)
                            return final_pos;
                    } else {
                        final_pos = CheckBorderTileType(points[i], true, r + 1, condition);
                        if (final_pos.x >= 0)
                            return final_pos;
                    }
                }
            }

            if (final_pos.x < 0) {
                final_pos = endPos;
            }
            return final_pos;
        }

        private delegate bool BresenhamTestFunc(int x, int y);

        private static bool BresenhamTest(
            int x0,
            int y0,
            int x1,
            int y1,
            BresenhamTestFunc func,
            out int x,
            out int y) {

            x = x0;
            y = y0;

            var deltax = x1 - x0;
            var deltay = y1 - y0;

            var signx = x1.CompareTo(x0);
            var signy = y1.CompareTo(y0);

            int px = signx;
            int py = 0;

            var deltai = deltax * signx;
            var deltaj = deltay * signy;
            if (deltai <= deltaj) {
                deltai = deltay * signy;
                deltaj = deltax * signx;
                px = 0;
                py = signy;
            }

            var error = deltai >> 1;
            for (int i = 0; i < deltai; ++i) {
                if (func(x, y)) return true;

                error += deltaj;
                if (error >= deltai) {
                    error -= deltai;
                    x += signx;
                    y += signy;
                } else {
                    x += px;
                    y += py;
                }
            }

            return false;
        }

        /// <summary>
        /// Cuts the path where it first comes within distance of end; fewer than two points fails,
        /// and a distance of 0 only checks that the last point is end. With path (0,0) to (4,0) in
        /// unit steps, end (4,0) and distance 2, index 2 is the first within range, so (0,0), (1,0)
        /// and (2,0) remain.
        /// </summary>
        private static bool TrimPath(List<Vector2Int> path, Vector2Int end, int distance) {
            if (path == null || path.Count < 2) return false;

            if (distance == 0) {
                return path[path.Count - 1] == end;
            }

            for (int i = 0; i < path.Count; ++i) {
                if (TileDistance(path[i], end) <= distance) {
                    // When the first point already qualifies, the path is emptied and true is
                    // returned.
                    if (i < 1) {
                        path.Clear();
                    }
                    else {
                        path.RemoveRange(i + 1, path.Count - i - 1);
                    }
                    return true;
                }
            }

            return false;
        }

        private bool CheckPahtConnect(Vector2Int[] path) {
            for (int i = 0; i < path.Length; ++i) {
                int prev = i - 1;
                if (prev >= 0) {
                    if (System.Math.Abs(path[i].x - path[prev].x) > 1 ||
                        System.Math.Abs(path[i].y - path[prev].y) > 1) {

                        return false;
                    }
                }
            }

            return true;
        }

        private static Vector2Int[] GetAroundGuidePoints(Vector2Int p) {
            Vector2Int[] findPoint = new Vector2Int[4];
            findPoint[0].Set(p.x / GUIDE_POINT_SIZE, p.y / GUIDE_POINT_SIZE);
            int offX = (p.x - findPoint[0].x * GUIDE_POINT_SIZE);
            offX = offX <= (GUIDE_POINT_SIZE / 2) ? -1 : 1;
            int offY = (p.y - findPoint[0].y * GUIDE_POINT_SIZE);
            offY = offY <= (GUIDE_POINT_SIZE / 2) ? -1 : 1;

            findPoint[1].x = findPoint[0].x + offX;
            findPoint[1].y = findPoint[0].y;
            findPoint[2].x = findPoint[0].x;
            findPoint[2].y = findPoint[0].y + offY;
            findPoint[3].x = findPoint[0].x + offX;
            findPoint[3].y = findPoint[0].y + offY;
            return findPoint;

        }

        private float CalcGuidePathDistance(Vector2Int[] path) {
            if (path == null || path.Length < 2) return 0f;

            float result = 0f;
            for (int i = 0; i < path.Length - 1; ++i) {
                var first = GetGuidePoint(path[i]);
                var second = GetGuidePoint(path[i + 1]);
                if (first != null && second != null) {
                    var d = Direction8Utility.GetDirectionByOffset(second.x - first.x, second.y - first.y);
                    if (d != Direction8.Max) {
                        result += first.distances[(int)d];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sums straight-line step lengths: (0,0), (1,1), (2,1) gives about 1.414 + 1 = 2.414.
        /// </summary>
        private static float CalcPathDistance(List<Vector2Int> path) {
            if (path == null || path.Count < 2) return 0f;

            float result = 0f;
            for (int i = 0; i < path.Count - 1; ++i) {
                result += (path[i + 1] - path[i]).magnitude;
            }

            return result;
        }

        // 绕过尖角
        private void OptimizeTurnPoint(List<Vector2Int> path) {
            // For each point, the farthest later point reachable by a clear straight line is
            // searched from the end backward, and the points between are removed; the path shrinks
            // as this runs, so the loop bounds are reread each pass.
            if (path.Count > 1) {
                for (int i = 0; i < path.Count - 2; ++i) {
                    for (int j = path.Count - 1; j > i + 1; --j) {
                        if (CheckLineMove(path[i], path[j])) {
                            path.RemoveRange(i + 1, j - i - 1);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks from the centre of start in c equal steps, c being the Chebyshev length, and tests
        /// the tile under each sample; start's own tile is never tested. For (0,0) to (2,1), c is
        /// 2, steps are (1, 0.5), and samples (1.5, 1.0) and (2.5, 1.5) land on tiles (1,1) and
        /// (2,1).
        /// </summary>
        public bool CheckLineMove(Vector2Int start, Vector2Int end) {
            int c = Mathf.Max(Mathf.Abs(end.x - start.x), Mathf.Abs(end.y - start.y));
            if (c == 0) {
                return true;
            }
            float nx = (end.x - start.x) / (float)(c);
            float ny = (end.y - start.y) / (float)(c);
            float startX = start.x + 0.5f;
            float startY = start.y + 0.5f;
            for (int i = 0; i < c; ++i) {
                startX += nx;
                startY += ny;
                if (this.IsBlock((int)startX, (int)startY)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Registers this component as instance and creates the scene object map that
        /// AddSceneObjectByMapPos needs.
        /// </summary>
        private void Awake() {
            instance = this;
            SceneObjectByMapPos = new Dictionary<int, List<GameObject>>();
        }

        /// <summary>
        /// Loads Scene/bytes/&lt;id&gt;.bytes through ResourceManager, reads its result as a
        /// TextAsset right away and passes the bytes to LoadAssets.
        /// </summary>
        public void TileDataCallBack(string id) {
            BaseRequest req = ResourceManager.LoadAsset(string.Format("{0}/bytes/{1}.bytes", "Scene", id), typeof(TextAsset), -1);
            TextAsset text = req.res as TextAsset;
            LoadAssets(text.bytes);
        }

        /// <summary>
        /// Reads the whole file at mapPath with one Read call into a buffer sized to the stream
        /// length, then parses it with LoadAssets.
        /// </summary>
        public void TileDataLocalLoadCallBack(string mapPath) {
            Stream fsRead = new FileStream(mapPath, FileMode.Open, FileAccess.Read);
            byte[] buffer = new byte[fsRead.Length];
            fsRead.Read(buffer, 0, buffer.Length);
            fsRead.Close();
            LoadAssets(buffer);
        }

        /// <summary>
        /// Resets to a one-tile map whose tile has type 0; heights and guide data are not touched.
        /// </summary>
        public void InitTileData() {
            width = 1;
            height = 1;
            tiles = new int[width * height];
        }

        /// <summary>
        /// Empty, so every RecordObject call in this class has no effect.
        /// </summary>
        public void RecordObject(string name) {
        }

        /// <summary>
        /// Keeps the overlapping low-corner part of the old tiles: resizing 4 by 3 to 2 by 5 copies
        /// a 2 by 3 block and leaves new tiles at 0. Negative sizes are ignored, and heights and
        /// guide data are not resized.
        /// </summary>
        public void Resize(int w, int h) {
            if (w < 0 || h < 0) {
                return;
            }

            if (width == w && height == h) {
                return;
            }

            RecordObject("Resize");

            int[] newTiles = new int[w * h];
            if (tiles != null) {
                int minWidth = Mathf.Min(width, w);
                int minHeight = Mathf.Min(height, h);
                for (int y = 0; y < minHeight; ++y) {
                    for (int x = 0; x < minWidth; ++x) {
                        newTiles[w * y + x] = tiles[width * y + x];
                    }
                }
            }

            width = w;
            height = h;
            tiles = newTiles;
        }

        /// <summary>
        /// Sizes of 0.1 or less are ignored.
        /// </summary>
        public void SetTileSize(float ts) {
            if (ts <= 0.1) return;
            if (tileSize == ts) return;

            RecordObject("Resize");
            this.tileSize = ts;
        }

        public bool CheckRange(int tx, int ty) {
            return tx >= 0 && tx < width && ty >= 0 && ty < height;
        }

        /// <summary>
        /// Tiles outside the map read as type 0, so IsBlock reports them open; the searches need
        /// their own CheckRange test to keep off them.
        /// </summary>
        public int GetTileType(int tx, int ty) {
            if (CheckRange(tx, ty) == false) return 0;
            return tiles[width * ty + tx];
        }

        public void SetTileType(int tx, int ty, int type) {
            if (CheckRange(tx, ty) == false) return;
            tiles[width * ty + tx] = type;
        }

        public void AddTileType(int tx, int ty, int type) {
            if (CheckRange(tx, ty) == false) return;
            tiles[width * ty + tx] |= type;
        }

        /// <summary>
        /// Clears the given bits: type 7 with 2 removed becomes 7 &amp; ~2 = 5.
        /// </summary>
        public void RemoveTileType(int tx, int ty, int type) {
            if (CheckRange(tx, ty) == false) return;
            var origin = tiles[width * ty + tx];
            var newType = ~type;
            tiles[width * ty + tx] = origin & newType;
        }

        /// <summary>
        /// True when the tile shares any bit with type, not only when it has all of them.
        /// </summary>
        public bool IsTileType(int tx, int ty, int type) {
            int t = GetTileType(tx, ty);
            return (t & type) != 0;
        }

        public bool IsBlock(int tx, int ty) {
            return IsTileType(tx, ty, blockType);
        }

        /// <summary>
        /// Flooring maps negative coordinates to negative tiles: x = -0.5 with tileSize 1 gives -1.
        /// </summary>
        public void WorldToTile(float x, float z, out int tx, out int ty) {
            tx = Mathf.FloorToInt(x / tileSize);
            ty = Mathf.FloorToInt(z / tileSize);
        }

        public Vector2Int WorldToTile(Vector3 pos) {
            int x, y;
            WorldToTile(pos.x, pos.z, out x, out y);

            return new Vector2Int(x, y);
        }

        /// <summary>
        /// Returns the centre of the tile in x and z, with its stored height as y.
        /// </summary>
        public void TileToWorld(int tx, int ty, out float x, out float y, out float z) {
            x = (tx + 0.5f) * tileSize;
            z = (ty + 0.5f) * tileSize;
            y = GetTileHeight(tx, ty);
        }

        public void TileToWorld(Vector2Int tile, out float x, out float y, out float z) {
            TileToWorld(tile.x, tile.y, out x, out y, out z);
        }

        /// <summary>
        /// Returns the fallback when heights is missing, sized for another map, or the tile is off
        /// the map; GetHeight passes a neighbor's height as fallback so missing tiles repeat it.
        /// </summary>
        private float GetTileHeightInternal(int tx, int ty, float defaultHeight) {
            if (heights == null || heights.Length != width * height) {
                return defaultHeight;
            }
            if (CheckRange(tx, ty) == false) {
                return defaultHeight;
            }
            return heights[width * ty + tx] * HEIGHT_PRECISION;
        }

        public float GetTileHeight(int tx, int ty) {
            return GetTileHeightInternal(tx, ty, DEFAULT_HEIGHT);
        }

        /// <summary>
        /// Samples the height at a world point by blending from its tile's height toward the
        /// neighbors on the side it leans to, along its stronger axis.
        /// </summary>
        public float GetHeight(float x, float z) {

            int tx, ty;
            WorldToTile(x, z, out tx, out ty);
            // fx and fz are the point's offset from the tile centre, each within -0.5 to 0.5.
            float fx = (x / tileSize - tx) - 0.5f;
            float fz = (z / tileSize - ty) - 0.5f;

            float absx = Mathf.Abs(fx);
            float absz = Mathf.Abs(fz);

            var origin = GetTileHeight(tx, ty);

            if (absx < Mathf.Epsilon && absz < Mathf.Epsilon) {
                return origin;
            }

            int subx = fx > 0f ? tx + 1 : tx - 1;
            int subz = fz > 0f ? ty + 1 : ty - 1;
            // With tileSize 1 at (2.8, 5.6): tile (2,5), fx 0.3, fz 0.1, so hh1 is tile (3,5), hh2
            // tile (3,6), hh3 lies a third of the way from hh1 to hh2, and the result goes 0.3 of
            // the way from the tile's height to hh3. Ties take the vertical branch, where absz is
            // nonzero because both being near zero returned earlier.
            if (absx > absz) {
                float hh1 = GetTileHeightInternal(subx, ty, origin);
                float hh2 = GetTileHeightInternal(subx, subz, hh1);
                float hh3 = Mathf.Lerp(hh1, hh2, absz / absx);
                return Mathf.Lerp(origin, hh3, absx);
            }

            float hv1 = GetTileHeightInternal(tx, subz, origin);
            float hv2 = GetTileHeightInternal(subx, subz, hv1);
            float hv3 = Mathf.Lerp(hv1, hv2, absx / absz);
            return Mathf.Lerp(origin, hv3, absz);
        }
        /// <summary>
        /// Expects little-endian 32-bit ints: width, height, then one type per tile in row-major
        /// order; input shorter than two ints changes nothing.
        /// </summary>
        [BlackList]
        public void LoadAssets(byte[] byteData) {

            if (byteData == null || byteData.Length == 0) {
                return;
            }

            RecordObject("LoadAssets");

            int[] data = bytesToInt(byteData, 0);
            if(data.Length < 2) {
                return;
            }

            // Width and height are set before any tile is read, and guide data and heights are
            // left as they are.
            width = data[0];
            height = data[1];

            for(int i = 2; i < data.Length; i++) {
                // The tile array is replaced only when its length differs from the new size, which
                // the first iteration settles.
                if(tiles.Length != width * height) {
                    tiles = new int[width * height];
                }
                // Tiles with no value in the data keep their earlier value, or 0 when the array
                // was replaced.
                if(tiles[i-2] != data[i]) {
                    tiles[i - 2] = data[i];
                }
            }
        }
        [BlackList]
        private static int[] bytesToInt(byte[] src, int offset) {
            // Reads src.Length / 4 ints, starting at offset 0 as called here, least significant
            // byte first, so bytes 16, 0, 0, 0 give 16; trailing bytes past a multiple of four are
            // ignored.
            int[] value = new int[src.Length / 4];

            for(int i = 0; i < src.Length / 4; i++) {
                int v = (src[offset] & 0xFF)
                            | ((src[offset + 1] & 0xFF) << 8)
                            | ((src[offset + 2] & 0xFF) << 16)
                            | ((src[offset + 3] & 0xFF) << 24);
                value[i] = v;
                offset += 4;
            }
            return value;
        }

        /// <summary>
        /// Packs x into the upper 16 bits and z into the lower: (3,5) gives 3 &lt;&lt; 16 | 5 =
        /// 196613; z must be within 0 to 65535 for the two parts to stay apart.
        /// </summary>
        public static int ToComplexCoord(int coordx, int coordz) {
            return coordx << 16 | coordz;
        }

        // 导航格子的相关操作
        public bool IsGuideDataEnabled() {
            // Guide data counts as present as soon as guideWidth is positive.
            return guideWidth > 0;
        }

        public GuidePoint GetGuidePoint(int gx, int gy) {

            if (gx < 0 || gx >= guideWidth) return null;
            if (gy < 0 || gy >= guideHeight) return null;

            int offset = guideWidth * gy + gx;
            // Also guards against a guidePoints array shorter than the guide size implies.
            if (offset >= guidePoints.Length) return null;

            var gp = guidePoints[offset];
            if (IsValidGuidePoint(gp) == false) {
                return null;
            }

            return gp;
        }

        public GuidePoint GetGuidePoint(Vector2Int p) {
            return GetGuidePoint(p.x, p.y);
        }

        /// <summary>
        /// A point with null or empty distances counts as absent, the same as a null entry.
        /// </summary>
        public bool IsValidGuidePoint(GuidePoint gp) {
            return gp != null && gp.distances != null && gp.distances.Length != 0;
        }

        /// <summary>
        /// Converts a tile to its cell by integer division, for example tile (25,40) to cell (2,3),
        /// then looks up that cell's point.
        /// </summary>
        public GuidePoint GetGuidePointByTile(Vector2Int tile) {
            int gx = tile.x / GUIDE_POINT_SIZE;
            int gy = tile.y / GUIDE_POINT_SIZE;
            return GetGuidePoint(gx, gy);
        }

        public GuidePoint GetGuidePointByTile(int tilex, int tiley) {
            int gx = tilex / GUIDE_POINT_SIZE;
            int gy = tiley / GUIDE_POINT_SIZE;
            return GetGuidePoint(gx, gy);
        }

        private void InitGuidePointTiles() {
            // Builds the set only when it is null or empty, so an empty result is rebuilt on every
            // call. The key y * 10000 + x maps tile (25,40) to 400025 and stays unique while x is
            // below 10000.
            if (m_GuidePointTiles != null && m_GuidePointTiles.Count > 0) return;

            m_GuidePointTiles = new HashSet<int>();
            foreach (var p in guidePoints) {
                if (IsValidGuidePoint(p)) {
                    m_GuidePointTiles.Add(p.y * 10000 + p.x);
                }
            }
        }

        /// <summary>
        /// Relies on the set being built; SearchNearstGuidePoint builds it before its arrival test
        /// runs.
        /// </summary>
        public bool IsGuidePointTile(Vector2Int tile) {
            var index = tile.y * 10000 + tile.x;
            return m_GuidePointTiles.Contains(index);
        }

        /// <summary>
        /// Re-picks the guide tile of the cell holding tile (tx, ty) after tiles change, then
        /// relinks it; a cell without a valid point is left without one.
        /// </summary>
        public void AdjustGuidePointPos(int tx, int ty) {
            int gx = tx / GUIDE_POINT_SIZE;
            int gy = ty / GUIDE_POINT_SIZE;
            var gp = GetGuidePoint(gx, gy);
            if (gp == null) return;

            if (CalcBestTile(gx, gy, out tx, out ty)) {
                gp.x = tx;
                gp.y = ty;
                // Clearing the set makes the next nearest-guide search rebuild it with the new
                // position.
                if (m_GuidePointTiles != null) m_GuidePointTiles.Clear();

                // 重新计算周边点的距离
                for (Direction8 i = Direction8.Up; i < Direction8.Max; ++i) {
                    var offset = Direction8Utility.GetDirectionOffset(i);
                    // As in GenerateGuidePoints, only neighbors with positive x offset, or zero x
                    // and positive y, are searched again; the other four directions keep their
                    // stored distances, and a failed search leaves the old distance too.
                    if (offset.x > 0 || offset.x == 0 && offset.y > 0) {
                        var otherGp = GetGuidePoint(gx + offset.x, gy + offset.y);
                        if (otherGp != null) {
                            if (SearchTilePath(new Vector2Int(gp.x, gp.y), new Vector2Int(otherGp.x, otherGp.y), tempPath, 484)) {
                                var distance = CalcPathDistance(tempPath);
                                gp.distances[(int)i] = distance;
                                otherGp.distances[(int)Direction8Utility.GetOppositeDirection(i)] = distance;
                            }
                        }
                    }
                }
            }
        }

        //寻路代价系数
        public static void SetPathCost(int type, float cost) {
            // With subType equal to type, the entry matches tiles that have every bit of type set.
            pathCosts.Add(new PathCost { type = type, subType = type, cost = cost });
        }

        /// <summary>
        /// Matches tiles where (tileType &amp; type) == subType: with type 6 and subType 2, tile 3
        /// matches (3 &amp; 6 = 2) and tile 7 does not (7 &amp; 6 = 6).
        /// </summary>
        public static void SetPathCost(int type, int subType, float cost) {
            pathCosts.Add(new PathCost { type = type, subType = subType, cost = cost });
        }

        /// <summary>
        /// Cost factor for stepping from tile in direction, judged by the type of the tile entered.
        /// It starts at 1 and multiplies in every matching entry, so matches of 2 and 1.5 give 3.
        /// </summary>
        public float GetPathCost(Vector2Int tile, Direction8 direction) {
            float cost = 1f;
            if (pathCosts.Count > 0) {
                tile += Direction8Utility.GetDirectionOffset(direction);

                int tileType = GetTileType(tile.x, tile.y);

                for (int index = 0; index < pathCosts.Count; index++) {
                    if ((tileType & pathCosts[index].type) == pathCosts[index].subType)
                        cost *= pathCosts[index].cost;
                }
            }
            return cost;
        }

        /// <summary>
        /// World-space wrapper: coordinates are floored to tiles and stopRange is rounded to tiles,
        /// so 3.2 with tileSize 2 gives 2. The result is written as x, y, z triples of tile centres
        /// with heights, and stays empty when the tile path has fewer than two points.
        /// </summary>
        public bool SearchPath(float x1, float z1, float x2, float z2, float stopRange, List<float> path) {
            int tx1 = Mathf.FloorToInt(x1 / tileSize);
            int ty1 = Mathf.FloorToInt(z1 / tileSize);
            int tx2 = Mathf.FloorToInt(x2 / tileSize);
            int ty2 = Mathf.FloorToInt(z2 / tileSize);
            int iStopRange = Mathf.RoundToInt(stopRange / tileSize);
            bool res = SearchPath(new Vector2Int(tx1, ty1), new Vector2Int(tx2, ty2), iStopRange, tempPath, tempGuidePath);

            path.Clear();
            if (tempPath.Count > 1) {
                for (int i = 0; i < tempPath.Count; ++i) {
                    float xx, yy, zz;
                    TileToWorld(tempPath[i], out xx, out yy, out zz);
                    path.Add(xx);
                    path.Add(yy);
                    path.Add(zz);
                }
            }
            return res;

        }

        /// <summary>
        /// Tile-space wrapper that writes x, y pairs; guidePath gets the guide cells the same way
        /// in cell coordinates, and stays empty when fewer than two cells were found.
        /// </summary>
        public bool SearchTilePath(int x1, int y1, int x2, int y2, int stopRange, List<int> path, List<int> guidePath) {
            bool res = SearchPath(new Vector2Int(x1, y1), new Vector2Int(x2, y2), stopRange, tempPath, tempGuidePath);

            path.Clear();
            if (tempPath.Count > 1) {
                for (int i = 0; i < tempPath.Count; ++i) {
                    path.Add(tempPath[i].x);
                    path.Add(tempPath[i].y);
                }
            }
            guidePath.Clear();
            if (tempGuidePath.Count > 1) {
                for (int i = 0; i < tempGuidePath.Count; ++i) {
                    guidePath.Add(tempGuidePath[i].x);
                    guidePath.Add(tempGuidePath[i].y);
                }
            }
            return res;
        }

        /// <summary>
        /// Tile-level A* rules: straight steps cost 10 and diagonals 14, each scaled by GetPathCost
        /// and rounded, so a diagonal into a tile with factor 1.5 costs 21. The heuristic is
        /// Manhattan distance times 10, and moves must stay on the map and off blocked tiles.
        /// </summary>
        private class SearchTilePathMethod : AStarMethod {
            public SceneTileData data;
            public Vector2Int target;

            public override int GetG(Vector2Int point, Direction8 direction) {
                int baseCost = Direction8Utility.IsDiagonal(direction) ? 14 : 10;
                return Mathf.RoundToInt(baseCost * data.GetPathCost(point, direction));
            }

            public override int GetH(Vector2Int point) {
                return (Mathf.Abs(target.x - point.x) + Mathf.Abs(target.y - point.y)) * 10;
            }

            public override int GetGOnTurn() {
                return 5;
            }

            public override bool CanMove(Vector2Int point, Vector2Int next) {
                if (data.CheckRange(next.x, next.y) == false) return false;
                return data.IsBlock(next.x, next.y) == false;
            }

            public override bool IsArrive(Vector2Int point) {
                return point == target;
            }
        }

        /// <summary>
        /// Cell-level A* rules: a move is allowed only along a stored link that is nonzero and
        /// below 9999, and costs that distance times 10 truncated, so 12.83 costs 128.
        /// </summary>
        private class SearchGuidePathMethod : AStarMethod {
            public SceneTileData data;
            public Vector2Int target;

            public override int GetG(Vector2Int point, Direction8 direction) {
                var gp = data.GetGuidePoint(point.x, point.y);
                if (gp != null) {
                    return (int)(gp.distances[(int)direction] * 10f);
                }
                return 0;
            }

            public override int GetH(Vector2Int point) {
                var gp = data.GetGuidePoint(point.x, point.y);
                var targetGp = data.GetGuidePoint(target.x, target.y);
                // A cell without a guide point, at either end, gets a huge estimate so the search
                // expands it last.
                if (gp == null || targetGp == null) return 100000000;
                return (Mathf.Abs(targetGp.x - gp.x) + Mathf.Abs(targetGp.y - gp.y)) * 10;
            }

            public override int GetGOnTurn() {
                return 0;
            }

            public override bool CanMove(Vector2Int point, Vector2Int next) {
                var gp = data.GetGuidePoint(point.x, point.y);
                if (gp != null) {
                    var d = Direction8Utility.GetDirectionByOffset(next.x - point.x, next.y - point.y);
                    if (d != Direction8.Max) {
                        float distance = gp.distances[(int)d];
                        return distance != 0f && distance < 9999f;
                    }
                }
                return false;
            }

            public override bool IsArrive(Vector2Int point) {
                return point == target;
            }
        }

        /// <summary>
        /// Nearest-guide rules: uniform costs of 10 and 14 with no heuristic, a turn value of 50,
        /// and arrival on any tile in the guide point set.
        /// </summary>
        private class SearchNearestGuidePointMethod : AStarMethod {
            public SceneTileData data;

            public override int GetG(Vector2Int point, Direction8 direction) {
                return Direction8Utility.IsDiagonal(direction) ? 14 : 10;
            }

            public override int GetH(Vector2Int point) {
                return 0;
            }

            public override int GetGOnTurn() {
                return 50;
            }

            public override bool CanMove(Vector2Int point, Vector2Int next) {
                if (data.CheckRange(next.x, next.y) == false) return false;
                return data.IsBlock(next.x, next.y) == false;
            }

            public override bool IsArrive(Vector2Int point) {
                return data.IsGuidePointTile(point);
            }
        }

        /// <summary>
        /// A guide cell's chosen tile x, y and its link lengths, indexed by casting a Direction8
        /// value; 10000 marks no link.
        /// </summary>
        [Serializable]
        public class GuidePoint {
            // 无效的距离
            public const float INVALID_DISTANCE = 10000f;

            public int x;
            public int y;
            public float[] distances;
        }

        /// <summary>
        /// One cost rule: a tile matches when its type masked by type equals subType, and cost then
        /// multiplies the step cost.
        /// </summary>
        private struct PathCost {
            public int type;
            public int subType;
            public float cost;
        }


        /// <summary>
        /// Scene objects grouped by tile key y * width + x; the dictionary is created in Awake.
        /// </summary>
        [HideInInspector]
        public Dictionary<int, List<GameObject>> SceneObjectByMapPos;

        /// <summary>
        /// Appends the object to the list for its tile key, creating the list on first use; with
        /// width 100, tile (3,2) uses key 203.
        /// </summary>
        internal void AddSceneObjectByMapPos(int x, int y, GameObject model) {
            int pos = y * width + x;
            if (SceneObjectByMapPos.ContainsKey(pos)) {
                SceneObjectByMapPos[pos].Add(model);
            } else {
                SceneObjectByMapPos.Add(pos, new List<GameObject>() { model });
            }
        }
    }
}
