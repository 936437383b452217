/*
 * Converts between the eight Direction8 values and plain geometry: raw x/y offsets, angles in
 * degrees, integer grid steps, and anchor points on a unit rectangle. All methods are static and
 * stateless, so they can be called in any order. Positive y means up throughout. Direction8.Max
 * serves as the "no direction" result and input. Two angle conventions are used:
 * GetDirectionByOffset and GetDirectionByAngle count counterclockwise from Right, while
 * GetAngleByDirection counts clockwise from Up.
 */
using UnityEngine;

namespace Framework
{
    public static class Direction8Utility
    {
        /// <summary>
        /// Only the four axis values give false; every other value, including Max or an
        /// out-of-range cast, counts as diagonal.
        /// </summary>
        public static bool IsDiagonal(Direction8 direction)
        {
            return direction switch
            {
                Direction8.Up or Direction8.Right or Direction8.Down or Direction8.Left => false,
                _ => true,
            };
        }
        
        /// <summary>
        /// Pairs each direction with the one 180 degrees away; Max or any unlisted value maps to
        /// Max.
        /// </summary>
        public static Direction8 GetOppositeDirection(Direction8 direction)
        {
            return direction switch
            {
                Direction8.Up => Direction8.Down,
                Direction8.Down => Direction8.Up,
                Direction8.Left => Direction8.Right,
                Direction8.Right => Direction8.Left,
                Direction8.LeftUp => Direction8.RightDown,
                Direction8.RightUp => Direction8.LeftDown,
                Direction8.LeftDown => Direction8.RightUp,
                Direction8.RightDown => Direction8.LeftUp,
                _ => Direction8.Max
            };
        }
        
            // 根据方向偏移量获取方向枚举值
            // 输入参数 x 和 y 为方向偏移量，例如：
            // x > 0 表示向右方向，x < 0 表示向左方向
            // y > 0 表示向上方向，y < 0 表示向下方向
            // 根据偏移量的正负性，可以确定方向
            // 例如：
            // x > 0 && y > 0 表示向右上方向
            // x > 0 && y < 0 表示向右下方向
            // x < 0 && y > 0 表示向左上方向
            // x < 0 && y < 0 表示向左下方向

        public static Direction8 GetDirectionByOffset(float x, float y)
        {
            // A zero offset has no direction.
            if (x == 0 && y == 0)
            {
                // The check is exact, so a tiny offset such as (0.0001, 0) still yields a
                // direction (Right), and Max is returned only for a true zero vector.
                return Direction8.Max;
            }
            // 根据偏移量的正负性，可以确定方向
            float degree = Mathf.Atan2(y, x) * Mathf.Rad2Deg + 22.5f;
            // Atan2 returns -180 to 180 degrees, so after the 22.5 shift the value can be negative
            // and is wrapped into 0 to 360. The 22.5 shift centres each 45-degree sector on its
            // axis: (1, 0) gives 22.5, which is Right, and (1, 1) gives 67.5, which is RightUp.
            if (degree < 0)
            {
                // Example: offset (0, -1) gives Atan2 of -90, which shifts to -67.5 and wraps to
                // 292.5, landing in the Down sector.
                degree += 360;
            }
            if (degree >= 360)
            {
                degree -= 360;
            }
            // 45.0f
            if ((degree >= 0) && (degree < 45))
            {
                return Direction8.Right;
            }
            // 90.0f
            if ((degree >= 45) && (degree < 90))
            {
                return Direction8.RightUp;
            }
            // 135.0f
            if ((degree >= 90) && (degree < 135))
            {
                return Direction8.Up;
            }
            // 180.0f
            if ((degree >= 135) && (degree < 180))
            {
                return Direction8.LeftUp;
            }
            // 225.0f
            if ((degree >= 180) && (degree < 225))
            {
                return Direction8.Left;
            }
            // 270.0f
            if ((degree >= 225) && (degree < 270))
            {
                return Direction8.LeftDown;
            }
            // 315.0f
            if ((degree >= 270) && (degree < 315))
            {
                return Direction8.Down;
            }

            // Covers 315 up to 360, which corresponds to raw angles from -67.5 to -22.5; offset
            // (1, -1) gives -22.5, wrapped to 337.5, so it lands here.
            return Direction8.RightDown;
        }

        
        /// <summary>
        /// Returns a one-cell grid step with y pointing up, where each diagonal moves one cell on
        /// both axes. Max or an unknown value gives (0, 0), so adding the result leaves a position
        /// unchanged.
        /// </summary>
        public static Vector2Int GetDirectionOffset(Direction8 direction)
        {
            switch (direction)
            {
                case Direction8.Up:
                    return new Vector2Int(0, 1);
                case Direction8.Down:
                    return new Vector2Int(0, -1);
                case Direction8.Left:
                    return new Vector2Int(-1, 0);
                case Direction8.Right:
                    return new Vector2Int(1, 0);
                case Direction8.LeftUp:
                    return new Vector2Int(-1, 1);
                case Direction8.RightUp:
                    return new Vector2Int(1, 1);
                case Direction8.LeftDown:
                    return new Vector2Int(-1, -1);
                case Direction8.RightDown:
                    return new Vector2Int(1, -1);
                default:
                    return new Vector2Int(0, 0);
            }
        }

        // 根据方向 获取矩形上的点
        public static Vector2 GetPointByDirection(Direction8 dir)
        {
            // Maps each direction to a point on a unit square whose origin is the bottom-left
            // corner. Diagonals give corners and axis directions give edge midpoints, so Up is the
            // top-centre point (0.5, 1).
            switch (dir)
            {
                case Direction8.Up:
                    {
                        return new Vector2(0.5f, 1);
                    }
                case Direction8.RightUp:
                    {
                          return new Vector2(1, 1);
                    }
                case Direction8.Right:
                    {
                          return new Vector2(1, 0.5f);
                    }
                case Direction8.RightDown:
                    {
                           return new Vector2(1, 0.0f);
                    }
                case Direction8.Down:
                    {
                           return new Vector2(0.5f, 0);
                    }
                case Direction8.LeftDown:
                    {
                           return new Vector2(0, 0);
                    }
                case Direction8.Left:
                    {
                           return new Vector2(0, 0.5f);
                    }
                case Direction8.LeftUp:
                    {
                           return new Vector2(0, 1 );
                    }
                default:
                    break;
            }
            // Unlisted values, including Max, fall through to (0, 0), which is the same point
            // LeftDown returns.
            return Vector2.zero;
        }

   // 判断角度某个角度处于 8方向中的某个方向
        public static Direction8 GetDirectionByAngle(float angle)
        {
            // 小于0 加上360
            while (angle < 0)
            {
                // Loops rather than adding 360 once, so any number of full turns is removed. For
                // example, -390 becomes -30 and then 330, which is RightDown.
                angle += 360;
            }

            // 大于等于360 减去360
            while (angle >= 360)
            {
                angle -= 360;
            }
            {
                // 45.0f
                if ((angle >= 0) && (angle < 45))
                {
                    // No 22.5 shift is applied here, so each sector starts at its axis instead of
                    // being centred on it. An angle of 44 gives Right, while an offset at 44
                    // degrees passed to GetDirectionByOffset shifts to 66.5 and gives RightUp.
                    return Direction8.Right;
                }
                // 90.0f
                if ((angle >= 45) && (angle < 90))
                {
                    return Direction8.RightUp;
                }
                // 135.0f
                if ((angle >= 90) && (angle < 135))
                {
                    return Direction8.Up;
                }
                // 180.0f
                if ((angle >= 135) && (angle < 180))
                {
                    return Direction8.LeftUp;
                }
                // 225.0f
                if ((angle >= 180) && (angle < 225))
                {
                    return Direction8.Left;
                }
                // 270.0f
                if ((angle >= 225) && (angle < 270))
                {
                    return Direction8.LeftDown;
                }
                // 315.0f
                if ((angle >= 270) && (angle < 315))
                {
                    return Direction8.Down;
                }
                // 315.0f
                return Direction8.RightDown;
            }
        }

        /// <summary>
        /// Measures clockwise from Up, which is not the convention GetDirectionByAngle reads.
        /// Passing Up's 0 back through GetDirectionByAngle yields Right, and Right's 90 yields Up.
        /// </summary>
        public static float GetAngleByDirection(Direction8 dir)
        {
            switch (dir)
            {
                case Direction8.Up:
                    {
                        return 0;
                    }
                case Direction8.RightUp:
                    {
                        return 45;
                    }
                case Direction8.Right:
                    {
                        return 90;
                    }
                case Direction8.RightDown:
                    {
                        return 135;
                    }
                case Direction8.Down:
                    {
                        return 180;
                    }
                case Direction8.LeftDown:
                    {
                        return 225;
                    }
                case Direction8.Left:
                    {
                        return 270;
                    }
                case Direction8.LeftUp:
                    {
                        return 315;
                    }
                default:
                    break;
            }
            // Max and unlisted values return 0, the same angle as Up.
            return 0;
        }
    }
}
