/*
 * Sizes a UI rect to fit Count cells laid out up to RepeatX across and RepeatY down. It then
 * passes the layout to the Image's material as shader properties. Each setter changes one field
 * and calls Refresh, which works out the columns and rows actually used. Nothing here refreshes on
 * its own at startup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Framework
{
    public class UITileGrid : MonoBehaviour
    {
        public int Count = 99;
        public int RepeatX = 100;
        public int RepeatY = 1;

        public float CellWidth = 273f;
        public float CellHeight = 366f;
        public float LeftPadding = 10.0f;
        public float RightPadding = 10.0f;
        public float TopPadding = 10.0f;
        public float BottomPadding = 10.0f;

        void Refresh()
        {
            int x = this.RepeatX;
            int y = this.RepeatY;
            // Fewer cells than a full row gives one row of exactly Count columns. For example,
            // Count 5 with RepeatX 100 gives a 5x1 grid.
            if (this.Count < this.RepeatX)
            {
                y = 1;
                x = this.Count;
            }
            else
            {
                // Otherwise all RepeatX columns are used and the rows are ceil(Count/RepeatX),
                // capped at RepeatY. For example, Count 99 with RepeatX 10 gives 10 rows when
                // RepeatY is 20, and stays at 5 when RepeatY is 5.
                int ny = Mathf.CeilToInt((float)this.Count / (float)this.RepeatX);
                if (ny < this.RepeatY) y = ny;
            }

            // Each cell carries padding on both sides. For example, the defaults give 273+10+10 =
            // 293 per column.
            float w = x * (this.CellWidth + this.LeftPadding + this.RightPadding);
            float h = y * (this.CellHeight + this.TopPadding + this.BottomPadding);

            RectTransform rt = this.GetComponent<RectTransform>();
            rt.sizeDelta = new Vector2(w, h);
            Image image = this.GetComponent<Image>();
            if (image != null)
            {
                // Values go into the material object the Image returns, so any other Image using
                // that same material sees them too.
                Material m = image.material;
                if (m != null)
                {
                    m.SetFloat("_Width", w);
                    m.SetFloat("_Height", h);

                    m.SetInt("_Count", this.Count);

                    m.SetFloat("_LeftPadding", this.LeftPadding);
                    m.SetFloat("_RightPadding", this.RightPadding);

                    m.SetFloat("_TopPadding", this.TopPadding);
                    m.SetFloat("_BottomPadding", this.BottomPadding);

                    m.SetFloat("_RepeatX", (float)x);
                    m.SetFloat("_RepeatY", (float)y);

                    m.SetFloat("_CellWidth", this.CellWidth);
                    m.SetFloat("_CellHeight", this.CellHeight);
                }
            }
        }
        /// <summary>
        /// 动态修改横向重复数
        /// </summary>
        public void SetRepeatX(int _count)
        {
            this.RepeatX = _count;
            this.Refresh();
        }
        /// <summary>
        /// 动态修改纵向重复数
        /// </summary>
        public void SetRepeatY(int _count)
        {
            this.RepeatY = _count;
            this.Refresh();
        }
        /// <summary>
        /// 动态修改总Count数
        /// </summary>
        public void SetCount(int _count)
        {
            this.Count = _count;
            this.Refresh();
        }
    }
}
