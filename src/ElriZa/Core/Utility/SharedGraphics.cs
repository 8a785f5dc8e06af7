/*
 * Static helpers that turn millimetres into device pixels and build GraphicsPath outlines:
 * bevelled (cut-corner) rectangles, rounded rectangles, and rectangles with one or both short ends
 * rounded. CreateRectangleF shrinks or shifts a size to allow for the pen width. Each one-argument
 * path builder works out a corner size from the rectangle's shorter side and passes it to the
 * overload that takes it explicitly. The path builders mostly treat drawRect.Width and
 * drawRect.Height as the right and bottom coordinates, not as lengths added to X and Y. The ForTop
 * and ForBottom variants draw only the upper or lower part of a shape. They leave the figure open
 * unless isClose is true, in which case CloseFigure joins the last point to the first with a
 * straight line.
 */
using System;
using System.Drawing;
using Norroto.ElriZa.Core.Exceptions;


namespace Norroto.ElriZa.Core.Utility
{
    /// <summary>
    /// 共通クラス。Graphics
    /// </summary>
    public class SharedGraphics
    {
        /// <summary>ミリメートルからピクセルに変換(幅)</summary>
        public static int MillimetersParPixelX(System.Drawing.Graphics g, decimal mm)
        {
            // Pixels per millimetre is the DPI divided by 25.4 mm per inch. At 96 DPI this is
            // about 3.78, so 10 mm gives 37.8, which RoundUp with 0 digits turns into 38. A
            // negative mm is floored instead, so -37.8 becomes -38; rounding always goes away from
            // zero.
            double val = g.DpiX / 25.4d;
            decimal ret = SharedNumeric.RoundUp(System.Convert.ToDecimal(val) * mm, 0);
            // Convert.ToInt32 on the decimal throws OverflowException if the pixel count lies
            // outside the int range.
            return System.Convert.ToInt32(ret);
        }
        
        /// <summary>ミリメートルからピクセルに変換(高さ)</summary>
        public static int MillimetersParPixelY(System.Drawing.Graphics g, decimal mm)
        {
            // Same calculation as the horizontal conversion, but using the vertical DPI, which can
            // differ from the horizontal one.
            double val = g.DpiY/ 25.4d;
            decimal ret = SharedNumeric.RoundUp(System.Convert.ToDecimal(val) * mm, 0);
            return System.Convert.ToInt32(ret);
        }


        #region メソッド

        /// <summary>
        /// SystemDrawing.GraphicsPath用のRectangleF作成
        /// </summary>
        public static RectangleF CreateRectangleF(System.Single width, System.Single height, System.Single borderSize)
        {
            //WIN32APIの描画アレは1pix描画範囲が狂うのの対策
            RectangleF drawRect = new RectangleF(0, 0, width, height);
            // A border of 0 to 1 pixel keeps the origin at 0,0 and shrinks both sizes by one, so
            // 100 x 50 becomes 0,0,99,49. A negative borderSize matches neither branch, and the
            // rectangle is returned at its full size.
            if (borderSize >= 0 && borderSize <= 1)
            {
                //なので右端下端を一つ分引く
                drawRect.Width -= 1;
                drawRect.Height -= 1;
            }
            else if (borderSize - 1 >= 0)
            {
                //枠線オルタは枠線の片方分をsizeから引いた値で作られているので、座標軸を引いて描画範囲を広くする
                float coordinate = (borderSize - 1) / 2;
                //左上端をずらしてやる
                drawRect.X = coordinate;
                // Only borders above 1 reach this branch. The offset is half of (borderSize - 1)
                // in float arithmetic. For borderSize 5 the offset is 2, so X and Y become 2 and a
                // 100 x 50 size becomes 97 x 47. For borderSize 4 the offset is 1.5.
                drawRect.Y = coordinate;
                //右端下端
                drawRect.Width -= (coordinate + 1);
                drawRect.Height -= (coordinate + 1);
            }
            return drawRect;
        }

        /// <summary>
        /// SystemDrawing.GraphicsPathにBevel矩形を作成
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathBevelRect(RectangleF drawRect)
        {
            // The cut size comes from the shorter side. Convert.ToInt64 rounds it to a whole
            // number, integer division by 5 drops the remainder, then one is added and the result
            // is halved. A 100 x 30 rectangle gives (30 / 5 + 1) * 0.5 = 3.5, and any side that
            // rounds below 5 gives the minimum of 0.5. Equal sides use the width, which gives the
            // same value.
            float cnSize = 0;
            if (drawRect.Height < drawRect.Width)
            {
                cnSize = (Convert.ToInt64(drawRect.Height) / 5 + 1) * 0.5f;
            }
            else
            {
                cnSize = (Convert.ToInt64(drawRect.Width) / 5 + 1) * 0.5f;
            }

            return CreatePathBevelRect(drawRect, cnSize);
        }

        /// <summary>
        /// SystemDrawing.GraphicsPathにBevel矩形を作成(カット幅指定)
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathBevelRect(RectangleF drawRect, float cnSize)
        {
            // Traces an octagon clockwise, starting on the left edge just below the top-left
            // corner. Each corner is replaced by a diagonal that runs cnSize along both edges.
            // Every segment starts where the previous one ended, so p2 keeps whichever coordinate
            // the next END step leaves unchanged. For 0,0,100,30 and cnSize 3.5 the points are
            // (0,3.5), (3.5,0), (96.5,0), (100,3.5), (100,26.5), (96.5,30), (3.5,30), (0,26.5) and
            // back to (0,3.5).
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            //START
            PointF p1 = new PointF(drawRect.X, drawRect.Y + cnSize);
            //END
            PointF p2 = new PointF(p1.X + cnSize, drawRect.Y);
            //Line1
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.Width - cnSize;
            //Line2
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.Width;
            p2.Y = drawRect.Y + cnSize;
            //Line3
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.Y = drawRect.Height - cnSize;
            //Line4
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.Width - cnSize;
            p2.Y = drawRect.Height;
            //Line5
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.X + cnSize;
            //Line6
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.X;
            p2.Y = drawRect.Height - cnSize;
            //Line7
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.X;
            p2.Y = drawRect.Y + cnSize;
            //Line8
            path.AddLine(p1, p2);
            // The last segment already ends at the start point. CloseFigure marks the figure as
            // closed, so the start and end are joined as one outline when stroked.
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// SystemDrawing.GraphicsPathにBevel矩形を作成(上側)
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathBevelRectForTop(RectangleF drawRect, bool isClose)
        {
            // The cut size is derived as in the one-argument CreatePathBevelRect, for example 3.5
            // for a 100 x 30 rectangle.
            float cnSize = 0;
            if (drawRect.Height < drawRect.Width)
            {
                cnSize = (Convert.ToInt64(drawRect.Height) / 5 + 1) * 0.5f;
            }
            else
            {
                cnSize = (Convert.ToInt64(drawRect.Width) / 5 + 1) * 0.5f;
            }

            return CreatePathBevelRectForTop(drawRect, isClose, cnSize);
        }

        /// <summary>
        /// SystemDrawing.GraphicsPathにBevel矩形を作成(上側、カット幅指定)
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathBevelRectForTop(RectangleF drawRect, bool isClose, float cnSize)
        {
            // Draws one open stroke. It runs from (X, Height) up the left side, across both cut
            // top corners, and down the right side to (Width, Height). No bottom edge is added
            // unless isClose is true; CloseFigure then supplies it as a straight line back to the
            // start.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            //START
            PointF p1 = new PointF(drawRect.X, drawRect.Height);
            //END
            PointF p2 = new PointF(drawRect.X, drawRect.Y + cnSize);
            //Line1
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = p1.X + cnSize;
            p2.Y = drawRect.Y;
            //Line2
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.Width - cnSize;
            //Line3
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.Width;
            p2.Y = drawRect.Y + cnSize;
            //Line4
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.Y = drawRect.Height;
            //Line5
            path.AddLine(p1, p2);
            //CLOSE
            if (isClose)
            {
                path.CloseFigure();
            }

            return path;
        }

        /// <summary>
        /// SystemDrawing.GraphicsPathにBevel矩形を作成(下側)
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathBevelRectForBottom(RectangleF drawRect, bool isClose)
        {
            // The cut size is derived as in the one-argument CreatePathBevelRect.
            float cnSize = 0;
            if (drawRect.Height < drawRect.Width)
            {
                cnSize = (Convert.ToInt64(drawRect.Height) / 5 + 1) * 0.5f;
            }
            else
            {
                cnSize = (Convert.ToInt64(drawRect.Width) / 5 + 1) * 0.5f;
            }

            return CreatePathBevelRectForBottom(drawRect, isClose, cnSize);
        }

        /// <summary>
        /// SystemDrawing.GraphicsPathにBevel矩形を作成(下側、カット幅指定)
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathBevelRectForBottom(RectangleF drawRect, bool isClose, float cnSize)
        {
            // Draws one open stroke from (Width, Y) down the right side, through the bottom-right
            // and bottom-left cut corners, and up the left side to (X, Y). Vertical positions here
            // are measured from Y, so the bottom edge lies at Y + Height, while the right side
            // stays at drawRect.Width. For 0,0,100,30 and cnSize 3.5 the points are (100,0),
            // (100,26.5), (96.5,30), (3.5,30), (0,26.5), (0,0).
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            //START
            PointF p1 = new PointF();
            //END
            PointF p2 = new PointF();
            //START
            p1.X = drawRect.Width;
            p1.Y = drawRect.Y;
            //END
            p2.X = p1.X;
            p2.Y = p1.Y + (drawRect.Height - cnSize);
            //Line1
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = p1.X - cnSize;
            p2.Y = p1.Y + cnSize;
            //Line2
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.X + cnSize;
            //Line3
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.X;
            p2.Y = p1.Y - cnSize;
            //Line4
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.X;
            p2.Y = drawRect.Y;
            //Line5
            path.AddLine(p1, p2);
            //CLOSE
            if (isClose)
            {
                path.CloseFigure();
            }

            return path;
        }

        /// <summary>
        /// SystemDrawing.GraphicsPathにRound矩形を作成
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathRoundRect(RectangleF drawRect)
        {
            // The corner size is (shorter side rounded / 5, remainder dropped, + 1) * 2, four
            // times the bevel cut. A 100 x 30 rectangle gives (6 + 1) * 2 = 14, which is the arc
            // diameter, so the corner radius is 7. Small sides give the minimum of 2.
            float cnSize = 0;
            if (drawRect.Height < drawRect.Width)
            {
                cnSize = (Convert.ToInt64(drawRect.Height) / 5 + 1) * 2;
            }
            else
            {
                cnSize = (Convert.ToInt64(drawRect.Width) / 5 + 1) * 2;
            }

            return CreatePathRoundRect(drawRect, cnSize);
        }

        /// <summary>
        /// SystemDrawing.GraphicsPathにRound矩形を作成(カット幅指定)
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathRoundRect(RectangleF drawRect, float cnSize)
        {
            // cnSize is the diameter of each corner arc, so straight edges meet the arcs cnSize /
            // 2 from the corners. Each AddArc takes the square box of a full circle, a start angle
            // measured clockwise from the positive x axis, and a 90-degree sweep. The start angles
            // are 180 for top-left, 270 for top-right, 0 for bottom-right and 90 for bottom-left.
            // Where a line ends away from the next arc's start, GraphicsPath inserts a connecting
            // line. For example, the top edge stops at Width - cnSize and is joined to the
            // top-right arc's start at Width - cnSize / 2.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            //START
            PointF p1 = new PointF(drawRect.X, drawRect.Y);
            //END
            PointF p2 = new PointF(p1.X + cnSize / 2, drawRect.Y);
            //Line1
            path.AddArc(p1.X, p1.Y, cnSize, cnSize, 180, 90);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.Width - cnSize;
            //Line2
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.Width;
            p2.Y = drawRect.Y + cnSize / 2;
            //Line3
            path.AddArc(p1.X, p1.Y, cnSize, cnSize, 270, 90);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.Y = drawRect.Height - cnSize;
            //Line4
            path.AddLine(p1, p2);
            //START
            p1.X = p2.X - cnSize;
            // The bottom-right arc's box has its top-left corner at (Width - cnSize, Height -
            // cnSize), one diameter in from the right and bottom edges.
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.Width - cnSize;
            p2.Y = drawRect.Height;
            //Line5
            path.AddArc(p1.X, p1.Y, cnSize, cnSize, 0, 90);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.X + cnSize;
            //Line6
            path.AddLine(p1, p2);
            //START
            p1.X = drawRect.X;
            // The bottom-left arc's box starts at the left edge and one diameter above the bottom,
            // at Height - cnSize.
            p1.Y = p2.Y - cnSize;
            //END
            p2.X = drawRect.X;
            p2.Y = drawRect.Height - cnSize / 2;
            //Line7
            path.AddArc(p1.X, p1.Y, cnSize, cnSize, 90, 90);
            //START
            p1.X = p2.X;
            p1.Y = p2.Y;
            //END
            p2.X = drawRect.X;
            p2.Y = drawRect.Y + cnSize / 2;
            //Line8
            path.AddLine(p1, p2);
            // The left edge ends at Y + cnSize / 2, where the first arc began, so CloseFigure adds
            // no visible segment.
            path.CloseFigure();

            return path;

        }

        /// <summary>
        /// SystemDrawing.GraphicsPathにRound矩形を作成
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathRoundRectForTop(RectangleF drawRect, bool isClose)
        {
            // The height is doubled both in the comparison and in the calculation. A 100 x 20
            // rectangle gives 40 < 100, so cnSize = (40 / 5 + 1) * 2 = 18. When twice the height
            // is not below the width, the width is used, so 30 x 20 gives (30 / 5 + 1) * 2 = 14.
            float cnSize = 0;
            if (drawRect.Height * 2 < drawRect.Width)
            {
                cnSize = (Convert.ToInt64(drawRect.Height * 2) / 5 + 1) * 2;
            }
            else
            {
                cnSize = (Convert.ToInt64(drawRect.Width) / 5 + 1) * 2;
            }

            return CreatePathRoundRectForTop(drawRect, isClose, cnSize);
        }

        /// <summary>
        /// SystemDrawing.GraphicsPathにRound矩形を作成(カット幅指定)
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathRoundRectForTop(RectangleF drawRect, bool isClose, float cnSize)
        {
            // The bottom is taken as Y + Height, while the right side stays at drawRect.Width. The
            // first line rises only to Y + Height - cnSize / 2; the rest of the left side, up to
            // the arc's start at Y + cnSize / 2, is the connecting line GraphicsPath adds. For
            // 0,0,100,20 and cnSize 18 the path runs (0,20) to (0,11), arc from (0,9) to (9,0),
            // line to (91,0), arc to (100,9), then down to (100,20).
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            //Line1
            path.AddLine(drawRect.X, drawRect.Y + drawRect.Height, drawRect.X, drawRect.Y + drawRect.Height - cnSize / 2f);
            path.AddArc(drawRect.X, drawRect.Y, cnSize, cnSize, 180, 90);
            //Line2
            path.AddLine(drawRect.X + cnSize / 2, drawRect.Y, drawRect.Width - cnSize / 2f, drawRect.Y);
            path.AddArc(drawRect.Width - cnSize, drawRect.Y, cnSize, cnSize, 270, 90);
            //Line3
            path.AddLine(drawRect.Width, drawRect.Y + cnSize / 2, drawRect.Width, drawRect.Y + drawRect.Height);
            //CLOSE
            if (isClose)
            {
                path.CloseFigure();
            }

            return path;
        }

        /// <summary>
        /// SystemDrawing.GraphicsPathにRound矩形を作成
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathRoundRectForBottom(RectangleF drawRect, bool isClose)
        {
            // Uses the same doubled-height rule as CreatePathRoundRectForTop, so top and bottom
            // parts built from equal rectangles get the same corner size.
            float cnSize = 0;
            if (drawRect.Height * 2 < drawRect.Width)
            {
                cnSize = (Convert.ToInt64(drawRect.Height * 2) / 5 + 1) * 2;
            }
            else
            {
                cnSize = (Convert.ToInt64(drawRect.Width) / 5 + 1) * 2;
            }

            return CreatePathRoundRectForBottom(drawRect, isClose, cnSize);
        }

        /// <summary>
        /// SystemDrawing.GraphicsPathにRound矩形を作成(カット幅指定)
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathRoundRectForBottom(RectangleF drawRect, bool isClose, float cnSize)
        {
            // Traces from (Width, Y) down the right side, round the bottom-right and bottom-left
            // arcs, and up the left side to (X, Y), with the bottom edge at Y + Height. The
            // bottom-right arc ends at Width - cnSize / 2 while the bottom line starts at Width -
            // cnSize, and a connecting line joins them. For 0,0,100,20 and cnSize 18 the path runs
            // (100,0) to (100,2), arc from (100,11) to (91,20), line (82,20) to (9,20), arc to
            // (0,11), then (0,2) up to (0,0).
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            //Line1
            path.AddLine(drawRect.Width, drawRect.Y, drawRect.Width, drawRect.Y + drawRect.Height - cnSize);
            path.AddArc(drawRect.Width - cnSize, drawRect.Y + drawRect.Height - cnSize, cnSize, cnSize, 0, 90);
            //Line2
            path.AddLine(drawRect.Width - cnSize, drawRect.Y + drawRect.Height, drawRect.X + cnSize / 2, drawRect.Y + drawRect.Height);

            path.AddArc(drawRect.X, drawRect.Y + drawRect.Height - cnSize, cnSize, cnSize, 90, 90);
            //Line3
            path.AddLine(drawRect.X, drawRect.Y + drawRect.Height - cnSize, drawRect.X , drawRect.Y);
            //CLOSE
            if (isClose)
            {
                path.CloseFigure();
            }

            return path;
        }


        /// <summary>
        /// 左耳Round矩形取得(左上、左下にRoundあり)
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathCircleRectL(RectangleF drawRect)
        {
            // The left end is a half ellipse swept 180 degrees from its bottom point, through its
            // leftmost point, to its top. Its box starts at X, Y and has both sides Height - X, so
            // with X = 0 the end is a semicircle as tall as the rectangle. The lines then run
            // along the top from X + Height / 2 to Width, down the right side, and back along the
            // bottom at drawRect.Height. CloseFigure joins the result to the arc's start. For
            // 0,0,100,20 the path runs arc (10,20) to (10,0), then (100,0), (100,20), (10,20).
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            //左Round矩形部分
            path.AddArc(drawRect.X, drawRect.Y, drawRect.Height - drawRect.X, drawRect.Height - drawRect.X, 90, 180);
            path.AddLine(drawRect.X + drawRect.Height / 2, drawRect.Y, drawRect.Width, drawRect.Y);
            path.AddLine(drawRect.Width, drawRect.Y, drawRect.Width, drawRect.Height);
            path.AddLine(drawRect.Width, drawRect.Height, drawRect.X + drawRect.Height / 2, drawRect.Height);
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// 左耳Round矩形取得(左上Round)を取得する <para/>
        /// 左上:ラウンドあり、右上:ラウンドなし、右下:ラウンドなし、左下:ラウンドなし を描画する
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathCircleRectLForTop(RectangleF drawRect, bool isClose)
        {
            // Only the top-left corner is rounded, with a radius equal to the full height. The
            // arc's box is twice the height on each side, and the sweep from 180 runs from (X, Y +
            // Height) to (X + Height, Y). The top line starts at x = Height, which meets the arc's
            // end when X is 0. For 0,0,100,20 the path runs arc (0,20) to (20,0), then (100,0) and
            // (100,20); closing adds the bottom edge back to (0,20).
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            //左Round矩形部分
            path.AddArc(drawRect.X, drawRect.Y, drawRect.Height * 2, drawRect.Height * 2, 180, 90);

            PointF[] points = new PointF[3] { new PointF(drawRect.Height, drawRect.Y), new PointF(drawRect.Width, drawRect.Y), new PointF(drawRect.Width, drawRect.Y + drawRect.Height) };

            path.AddLines(points);

            if (isClose) {
                path.CloseFigure();
            }

            return path;
        }

        /// <summary>
        /// 左耳Round矩形取得(左下Round)を取得する <para/>
        /// 左上:ラウンドなし、右上:ラウンドなし、右下:ラウンドなし、左下:ラウンドあり を描画する
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathCircleRectLForBottom(RectangleF drawRect, bool isClose)
        {
            // The straight part comes first. It runs from (Width, Y) down the right side, then
            // left along the bottom at Y + Height to x = Height. The arc's box starts one height
            // above Y, so its sweep from 90 to 180 degrees is the lower-left quarter of a circle
            // of radius Height, running from (X + Height, Y + Height) up to (X, Y). For 0,0,100,20
            // the path runs (100,0), (100,20), (20,20), arc to (0,0); closing adds the top edge
            // back to (100,0).
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            PointF[] points = new PointF[3] { new PointF(drawRect.Width, drawRect.Y), new PointF(drawRect.Width, drawRect.Y + drawRect.Height), new PointF(drawRect.Height, drawRect.Y + drawRect.Height) };

            path.AddLines(points);

            path.AddArc(drawRect.X, drawRect.Y - drawRect.Height, drawRect.Height * 2, drawRect.Height * 2, 90, 90);

            if (isClose)
            {
                path.CloseFigure();
            }

            return path;

        }

        /// <summary>
        /// 右耳Round矩形取得(右上、右下にRoundあり)
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathCircleRectR(RectangleF drawRect)
        {
            // The right end is a half ellipse from its top point at 270 degrees, through its
            // rightmost point, to its bottom. Its box has its left side at X + Width - Height and
            // both sides Height - X. The four points then run along the bottom to the left side,
            // up it, and back along the top, with connecting lines joining them to the arc's ends.
            // For 0,0,100,20 the path runs arc (90,0) to (90,20), then (80,20), (0,20), (0,0),
            // (80,0), closed back to (90,0).
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            //右Round矩形部分
            path.AddArc(drawRect.X + drawRect.Width - drawRect.Height, drawRect.Y, drawRect.Height - drawRect.X, drawRect.Height - drawRect.X, 270, 180);
            PointF[] points = new PointF[4] { new PointF(drawRect.X + drawRect.Width - drawRect.Height, drawRect.Height)
                                            , new PointF(drawRect.X, drawRect.Height)
                                            , new PointF(drawRect.X, drawRect.Y)
                                            , new PointF(drawRect.X + drawRect.Width - drawRect.Height, drawRect.Y)};

            path.AddLines(points);
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// 右耳Round矩形取得(右上Round)を取得する <para/>
        /// 左上:ラウンドなし、右上:ラウンドあり、右下:ラウンドなし、左下:ラウンドなし を描画する
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathCircleRectRForTop(RectangleF drawRect, bool isClose)
        {
            // The bottom-left and top-left corners are square. The top-right corner is a quarter
            // circle whose box starts 2 * Height left of X + Width and has sides 2 * Height - X,
            // giving a radius of Height when X is 0. The first point's y is drawRect.Height, while
            // the arc ends at Y + Height. For 0,0,100,20 the path runs (0,20), (0,0), (80,0), arc
            // to (100,20); closing adds the bottom edge back to (0,20).
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            PointF[] points = new PointF[3] { new PointF(drawRect.X, drawRect.Height)
                                            , new PointF(drawRect.X, drawRect.Y)
                                            , new PointF(drawRect.Width - drawRect.X - drawRect.Height, drawRect.Y) };

            path.AddLines(points);

            path.AddArc(drawRect.X + drawRect.Width - drawRect.Height * 2, points[2].Y, drawRect.Height * 2 - drawRect.X, drawRect.Height * 2 - drawRect.X, 270, 90);

            if (isClose)
            {
                path.CloseFigure();
            }

            return path;
        }

        /// <summary>
        /// 右耳Round矩形取得(右下Round)を取得する <para/>
        /// 左上:ラウンドなし、右上:ラウンドなし、右下:ラウンドあり、左下:ラウンドなし を描画する
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathCircleRectRForBottom(RectangleF drawRect, bool isClose)
        {
            // The arc is the lower-right quarter of a circle of radius Height centred at (Width -
            // Height, Y). It runs from (Width, Y) to (Width - Height, Y + Height), and the lines
            // then go left along the bottom and up the left side. For 0,0,100,20 the path runs arc
            // (100,0) to (80,20), then (0,20), (0,0); closing adds the top edge back to (100,0).
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            path.AddArc(drawRect.Width - drawRect.Height * 2, drawRect.Y - drawRect.Height, drawRect.Height * 2, drawRect.Height * 2, 0, 90);

            PointF[] points = new PointF[3] { new PointF(drawRect.Width - drawRect.X - drawRect.Height, drawRect.Y + drawRect.Height)
                                            , new PointF(drawRect.X, drawRect.Y + drawRect.Height)
                                            , new PointF(drawRect.X, drawRect.Y) };

            path.AddLines(points);

            if (isClose)
            {
                path.CloseFigure();
            }

            return path;
        }

        /// <summary>
        /// 耳付きRound矩形取得(左、右にRoundあり)
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathCircleRectLR(RectangleF drawRect)
        {
            // Combines the half-ellipse ends of CreatePathCircleRectL and CreatePathCircleRectR.
            // The path goes through the left arc, the top line to X + Width - Height, the right
            // arc, and the bottom line back to X + Height / 2, with connecting lines between the
            // pieces. For 0,0,100,20 it runs arc (10,20) to (10,0), line to (80,0), joined to
            // (90,0), arc to (90,20), joined to (80,20), line to (10,20), then closed.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            //左Round矩形部分
            path.AddArc(drawRect.X, drawRect.Y, drawRect.Height - drawRect.X, drawRect.Height - drawRect.X, 90, 180);
            path.AddLine(drawRect.X + drawRect.Height / 2, drawRect.Y, drawRect.X + drawRect.Width - drawRect.Height, drawRect.Y);
            //右Round矩形部分
            path.AddArc(drawRect.X + drawRect.Width - drawRect.Height, drawRect.Y, drawRect.Height - drawRect.X, drawRect.Height - drawRect.X, 270, 180);
            path.AddLine(drawRect.X + drawRect.Width - drawRect.Height, drawRect.Height, drawRect.X + drawRect.Height / 2, drawRect.Height);
            path.CloseFigure();

            return path;
        }


        /// <summary>
        /// 耳付きRound矩形取得(左、右Round)を取得する <para/>
        /// 左上:ラウンドあり、右上:ラウンドあり、右下:ラウンドなし、左下:ラウンドなし を描画する
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathCircleRectLRForTop(RectangleF drawRect, bool isClose)
        {
            // Top-left and top-right quarter circles, each of radius Height when X is 0, are
            // joined by the top line from x = Height to Width - X - Height. For 0,0,100,20 the
            // path runs arc (0,20) to (20,0), line to (80,0), arc to (100,20); closing adds the
            // bottom edge back to (0,20).
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            //左Round矩形部分
            path.AddArc(drawRect.X, drawRect.Y, drawRect.Height * 2, drawRect.Height * 2, 180, 90);

            PointF[] points = new PointF[2] { new PointF(drawRect.Height, drawRect.Y), new PointF(drawRect.Width - drawRect.X - drawRect.Height, drawRect.Y) };

            path.AddLines(points);

            path.AddArc(drawRect.X + drawRect.Width - drawRect.Height * 2, points[1].Y, drawRect.Height * 2 - drawRect.X, drawRect.Height * 2 - drawRect.X, 270, 90);

            if (isClose)
            {
                path.CloseFigure();
            }

            return path;
        }


        /// <summary>
        /// 耳付きRound矩形取得(左、右Round)を取得する <para/>
        /// 左上:ラウンドなし、右上:ラウンドなし、右下:ラウンドあり、左下:ラウンドあり を描画する
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath CreatePathCircleRectLRForBottom(RectangleF drawRect, bool isClose)
        {
            // The bottom-right quarter runs from (Width, Y) to (Width - Height, Y + Height), and
            // the bottom-left quarter from (X + Height, Y + Height) up to (X, Y). Both entries of
            // points are the same location, so the bottom edge between the arcs is the connecting
            // line GraphicsPath adds before the second arc. For 0,0,100,20 the path runs arc
            // (100,0) to (80,20), bottom to (20,20), arc to (0,0); closing adds the top edge back
            // to (100,0).
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            path.AddArc(drawRect.Width - drawRect.Height * 2, drawRect.Y - drawRect.Height, drawRect.Height * 2, drawRect.Height * 2, 0, 90);

            PointF[] points = new PointF[2] { new PointF(drawRect.Width - drawRect.X - drawRect.Height, drawRect.Y + drawRect.Height)
                                            , new PointF(drawRect.Width - drawRect.X - drawRect.Height, drawRect.Y + drawRect.Height) };

            path.AddLines(points);

            path.AddArc(drawRect.X, drawRect.Y - drawRect.Height, drawRect.Height * 2, drawRect.Height * 2, 90, 90);

            if (isClose)
            {
                path.CloseFigure();
            }

            return path;
        }

        #endregion

    }
}
