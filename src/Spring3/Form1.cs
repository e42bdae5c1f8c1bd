/*
 * Animates a spring hanging from a fixed top and released at its natural length, in three
 * side-by-side panels. The left panel draws 31 marks at their current positions, the middle one
 * plots displacement as a static profile plus two opposing travelling waves, and the right one
 * plots strain as a three-point polyline. All panels read the shared time t, which the timer
 * advances by dt and wraps at period. Each Paint handler recomputes the shared scale fields cx0
 * and cy0 for its own box before drawing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Spring3
{
    public partial class Form1 : Form
    {
        //固有値
        public const float grav = (float)0.49; //重力加速度
        public const float c = (float)1.0; //一般化された粘性抵抗係数
        public const float l = (float)10.0; //自然長

        /// <summary>
        /// Segments along the spring; xs holds nDiv + 1 = 31 marks, index 0 being the fixed top
        /// end.
        /// </summary>
        private const int nDiv = 30; //プロットに使う点数
        /// <summary>
        /// Pixels per world unit, overwritten by whichever Paint handler ran last; DrawSpring
        /// relies on the value pBSpring_Paint sets just before calling it.
        /// </summary>
        float cx0, cy0;  //座標軸の単位長さ
        /// <summary>
        /// Set to 40 in Form1_Load, matching the 4 * tc span that DrawSpring covers.
        /// </summary>
        float period; //アニメーションの周期
        float[] xs = new float[nDiv + 1]; //変位が入る

        /// <summary>
        /// World-coordinate windows of the panels; GDI+ y grows downward, so larger y lies lower on
        /// screen and the spring's top sits at y = 0.
        /// </summary>
        float xmin0 = -3.0F;
        float xmax0 =  3.0F;
        float ymin0 = -1.0F;
        float ymax0 = 65.0F;
        float xmin1 = -4.0F;
        float xmax1 = 12.0F;
        /// <summary>
        /// Middle and right panels share this -10..20 vertical window, leaving margin around the
        /// spring's span 0..l.
        /// </summary>
        float ymin1 = -1.0F * l;
        float ymax1 = 2.0F * l;
        float xmin2 = -4.0F;
        float xmax2 = 12.0F;

        public float t = 0;
        private float dt = (float)0.5; //時間の刻み

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Ticks every 200 ms adding dt = 0.5, so one 40-unit cycle takes 80 ticks, about 16
            // seconds.
            timer1.Enabled = false;
            timer1.Interval = 200;
            period = 40;

            // Lays out the boxes for the current client size instead of the designer positions.
            SetPBLocation();
        }

        // 左側のグラフ
        private void pBSpring_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            SizeF dim = g.VisibleClipBounds.Size;
            // Scale is applied before translate, so the translation is in world units and xmin0,
            // ymin0 land on the box corner.
            cx0 = dim.Width / (xmax0 - xmin0);
            cy0 = dim.Height / (ymax0 - ymin0);

            g.ScaleTransform(cx0, cy0);
            g.TranslateTransform(-xmin0, -ymin0);
            g.Clear(Color.White);

            // Shades the band above the fixed top, from ymin0 to 0.
            g.FillRectangle(Brushes.LightCyan, xmin0, ymin0, xmax0 - xmin0, -ymin0); //領域を塗る

            Pen penBlack = new Pen(Color.Gray, 0f);    //太さは画素単位
            g.DrawLine(penBlack, xmin0, (float)0.0, xmax0, (float)0.0);  //横軸

            // 24.5 = 0.245 * 10^2 is how far the bottom end has fallen at t = tc; guides mark l,
            // 34.5 (bottom at t = 10) and 59 (bottom at t = 20, its lowest point).
            float stretch = 24.5f;
            g.DrawLine(penBlack, xmin0, l, xmax0, l);
            g.DrawLine(penBlack, xmin0, stretch + l, xmax0, stretch + l);
            g.DrawLine(penBlack, xmin0, 2 * stretch + l, xmax0, 2 * stretch + l);

            // Must follow the scale setup because DrawSpring reads cx0 and draws in these world
            // units.
            DrawSpring(g);
        }

        /// <summary>
        /// Fills xs with each mark's position at time t from piecewise closed forms and draws each
        /// as a tick from x = -1 to 1. A front travels along the spring at one unit per time unit;
        /// marks on either side of it use different formulas, which agree at the front.
        /// </summary>
        private void DrawSpring(Graphics g)
        {
            //ばね振り子の軌道を再現する
            const float tc = l; //転換時刻

            float dx = l / nDiv; //Δx
            float halfGrav = (float)0.245;
            float x;

            // The top end is fixed, so its mark stays at 0.
            xs[0] = 0;
            // Phase 1: the front moves down from the top; below it marks still fall freely by
            // 0.245 t^2. Example t = 4: the mark at x = 2 is at 2 + 0.245*2*(8-2) = 4.94, the one
            // at x = 6 at 6 + 3.92 = 9.92.
            if (t <= tc)  //そのまま落下する場合
            {
                // Last index the front has reached; at t = 0 it is 0, so every mark keeps its
                // natural position.
                int iFront = (int)(t / dx);
                for (int i = 1; i <= iFront; i++)
                {
                    x = dx * i;
                    xs[i] = x + halfGrav * dx * i * (2f * t - dx * i);
                }
                for (int i = iFront + 1; i <= nDiv; i++)
                {
                    x = dx * i;
                    xs[i] = x + halfGrav * t * t;
                }
            }
            else if (t <= 3 * tc) //落下して転換する場合
            {
                // Phase 2: the front has reflected off the free bottom and climbs, sitting at 20 -
                // t.
                if (t <= tc * 2)
                {
                    int iFront = (int)((2 * tc - t) / dx);
                    for (int i = 1; i <= iFront; i++)
                    {
                        x = dx * i;
                        xs[i] = x + halfGrav * dx * i * (2f * t - dx * i);
                    }

                    for (int i = iFront + 1; i <= nDiv; i++)
                    {
                        x = dx * i;
                        // 40 * dx * i equals 40x; at t = tc and x = l this gives 10 + 24.5 = 34.5,
                        // matching the end of phase 1, and at t = 20 it gives 59.
                        xs[i] = x - halfGrav * (2f * x * x - 40 * dx * i + (2 * tc - t) * (2 * tc - t));
                    }
                }
                else // tが2tcから3tcまで
                {
                    // Phase 3 mirrors phase 2 about t = 20, with the front descending from the top
                    // at t - 20.
                    int iFront = (int)((t - 2 * tc) / dx);
                    for (int i = 1; i <= iFront; i++)
                    {
                        x = dx * i;
                        xs[i] = x - halfGrav * dx * i * (dx * i - 2 * (4 * tc - t));
                    }
                    for (int i = iFront + 1; i <= nDiv; i++)
                    {
                        x = dx * i;
                        xs[i] = x - halfGrav * (2f * x * x - 40 * dx * i + (t - 2 * tc) * (t - 2 * tc));
                    }
                }
            }
            else if (t <= 4 * tc) //転換して落下する場合
            {
                // Phase 4 mirrors phase 1 with t replaced by 40 - t, so at t = 40 every
                // displacement is 0 and the cycle closes at natural length.
                int iFront = (int)((4 * tc - t) / dx);
                for (int i = 1; i <= iFront; i++)
                {
                    x = dx * i;
                    xs[i] = x - halfGrav * dx * i * (dx * i - 2 * (4 * tc - t));
                }
                for (int i = iFront + 1; i <= nDiv; i++)
                {
                    x = dx * i;
                    xs[i] = x + halfGrav * (4 * tc - t) * (4 * tc - t);
                }
            }

            Pen p = new Pen(Color.Black, 1f / cx0);
            for (int i = 0; i <= nDiv; i++)
            {
                g.DrawLine(p, -1f, xs[i], 1f, xs[i]);
            }
        }

        private void buttonExe_Click(object sender, EventArgs e)
        {
            // Toggles the timer; the caption shows the action the next click performs.
            if (timer1.Enabled == true)
            {
                timer1.Enabled = false;
                buttonExe.Text = "再開";
            }
            else
            {
                timer1.Enabled = true;
                buttonExe.Text = "停止";
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Wraps once t exceeds period, e.g. 40 + 0.5 becomes 0.5, so 40 is shown but 0 is not
            // until reset.
            t = t + dt;
            if (t > period) t -= period;
            // Repaints the form and its three boxes immediately, so every panel shows the new t.
            this.Refresh();
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            SetPBLocation();
            this.Refresh();
        }

        private void SetPBLocation()
        {
            int left = 80; //pBSpringの左端のx座標
            int gap = 12;

            float width = this.ClientSize.Width;
            float height = this.ClientSize.Height;
            // Example: client 669 x 517 gives width (669 - 80)/3 - 12 ≈ 184.3, height 493, and
            // lefts 80, 276 and 472.
            float pBw = (width - left) / 3f - gap; //pBSpringの幅, 1番目と2番目のPictureBoxの隙間を合わせて12。
            float pBh = height - 2 * gap; //pBSpringの高さ 上下の隙間を合わせて24。

            pBSpring.Left = left;
            pBSpring.Top = gap;
            pBSpring.Width = (int)pBw;
            pBSpring.Height = (int)pBh;

            pictureBox1.Left = (int)(left + pBw + gap);
            pictureBox1.Top = gap;
            pictureBox1.Width = (int)pBw;
            pictureBox1.Height = (int)pBh;

            pictureBox2.Left = (int)(left + 2 * (pBw + gap));
            pictureBox2.Top = gap;
            pictureBox2.Width = (int)(pBw);
            pictureBox2.Height = (int)(pBh);
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            SizeF dim = g.VisibleClipBounds.Size;
            // Middle panel: displacement drawn horizontally against position down the spring
            // vertically.
            cx0 = dim.Width / (xmax1 - xmin1);
            cy0 = dim.Height / (ymax1 - ymin1);

            g.ScaleTransform(cx0, cy0);
            g.TranslateTransform(-xmin1, -ymin1);
            g.Clear(Color.White);
            g.FillRectangle(Brushes.LightCyan, xmin1, ymin1, xmax1 - xmin1, -ymin1); //領域を塗る
            g.FillRectangle(Brushes.LightCyan, xmin1, l, xmax1 - xmin1, ymax1 - l);

            Pen penBlack = new Pen(Color.Gray, 0f);    //太さは画素単位
            g.DrawLine(penBlack, xmin1, (float)0.0, xmax1, (float)0.0);  //横軸
            g.DrawLine(penBlack, xmin1, l, xmax1, l);
            g.DrawLine(penBlack, (float)0.0, ymin1, (float)0.0, ymax1);

            // Temporarily equalises the units of both axes so the 2-unit font is not stretched;
            // the second ScaleTransform undoes it.
            g.ScaleTransform(1f, cx0 / cy0);
            Font font = new Font(FontFamily.GenericSansSerif, 2f, GraphicsUnit.World);
            g.DrawString("変位", font, Brushes.Red, xmax1 / 2, -xmax1 / 2);
            g.ScaleTransform(1f, cy0 / cx0);

            // Displacements are shrunk by 0.2 to fit the -4..12 window; this local nDiv of 10
            // hides the 30-point field.
            float fct = (float)0.2;
            int nDiv = 10;
            float x;
            PointF[] pF1 = new PointF[nDiv + 1];
            for (int i = 0; i <= nDiv; i++)
            {
                x = l / nDiv * i;
                // u0 reaches 24.5 at x = l, the same shift the left panel marks at t = tc.
                pF1[i] = new PointF(fct * u0(x), x);
            }
            g.DrawCurve(penBlack, pF1);

            // Waves are sampled over -l..2l, 31 points one unit apart, to show them entering and
            // leaving the spring.
            PointF[] pF = new PointF[3 * nDiv + 1];
            penBlack.Color = Color.DodgerBlue;
            for (int i = 0; i <= 3 * nDiv; i++)
            {
                x = l / nDiv * i - l;
                // f(x + t) moves toward smaller x, i.e. up, while f(x - t) below moves down, each
                // at one unit per time unit.
                pF[i] = new PointF(fct * f(x + 1 * t), x);
            }
            g.DrawCurve(penBlack, pF);

            penBlack.Color = Color.Orange;
            for (int i = 0; i <= 3 * nDiv; i++)
            {
                x = l / nDiv * i - l;
                pF[i] = new PointF(fct * f(x - 1 * t), x);
            }
            g.DrawCurve(penBlack, pF);

            for (int i = 0; i <= nDiv; i++)
            {
                x = l / nDiv * i;
                // Total displacement; at t = 0, 2f(x) = 0.245 x (x - 20) cancels u0 exactly, so
                // the spring starts at natural length.
                pF1[i] = new PointF(fct * (u0(x) + f(x - 1 * t) + f(x + 1 * t)), x);
            }
            penBlack.Color = Color.Red;
            penBlack.Width = (float)0.2;
            g.DrawCurve(penBlack, pF1);
        }

        /// <summary>
        /// Parabolic profile zero at the top with zero slope at x = l; its slope is grav * (l - x),
        /// which u0x returns.
        /// </summary>
        private float u0(float x)
        {
            return (float)(0.245 * x * (20.0f - x));
        }

        /// <summary>
        /// Odd, period-40 shape: x is wrapped into [0, 40], giving a negative arch on the first
        /// half (-12.25 at 10) and a mirrored positive one on the second (12.25 at 30).
        /// </summary>
        private float f(float x)
        {
            while (x < 0) x += 40;
            while (x > 40) x -= 40;
            if (x <= 20) return (float)(0.1225 * x * (x - 20));
            else return (float)(-0.1225 * (x - 20) * (x - 40));
        }

        private void pictureBox2_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            SizeF dim = g.VisibleClipBounds.Size;
            // Right panel: strain, the slope of displacement, drawn horizontally against position,
            // in the middle panel's vertical window.
            cx0 = dim.Width / (xmax2 - xmin2);
            cy0 = dim.Height / (ymax1 - ymin1);

            g.ScaleTransform(cx0, cy0);
            g.TranslateTransform(-xmin2, -ymin1);
            g.Clear(Color.White);
            g.FillRectangle(Brushes.LightCyan, xmin2, ymin1, xmax2 - xmin2, -ymin1); //領域を塗る
            g.FillRectangle(Brushes.LightCyan, xmin2, l, xmax2 - xmin2, ymax1 - l);

            Pen penBlack = new Pen(Color.Gray, 0f);    //太さは画素単位
            g.DrawLine(penBlack, xmin2, (float)0.0, xmax2, (float)0.0);  //横軸
            g.DrawLine(penBlack, xmin2, l, xmax2, l);
            g.DrawLine(penBlack, (float)0.0, ymin1, (float)0.0, ymax1);

            g.ScaleTransform(1f, cx0 / cy0);
            Font font = new Font(FontFamily.GenericSansSerif, 2f, GraphicsUnit.World);
            g.DrawString("ひずみ", font, Brushes.Red, -2f + xmax2 / 2, -xmax2 / 2);
            g.ScaleTransform(1f, cy0 / cx0);

            // Three points: strain at the top, strain at the front, and zero at the free bottom
            // (0, l), joined linearly.
            PointF[] pF = new PointF[3];
            pF[2] = new PointF(0f, l);
            // Before t = l the slope of 0.245 x (2t - x) is 0.49 (t - x), giving grav * t at the
            // top and 0 at the front at depth t.
            if (1f * t <= l)
            {
                pF[0] = new PointF(grav * t, 0f);
                pF[1] = new PointF(0f, 1f * t);
            }
            else if (1f * t <= 20f)
            {
                pF[0] = new PointF(grav * t, 0f);
                // After reflection the front climbs at 20 - t with strain 0.98 (t - l); e.g. t =
                // 15 puts it at depth 5 with strain 4.9.
                pF[1] = new PointF((float)0.98 * (1f * t - l), 20f - 1f * t);
            }
            else if (1f * t <= 30)
            {
                // From t = 20 the top strain falls as grav * (40 - t) while the front descends at
                // t - 20 with strain 0.98 (30 - t).
                pF[0] = new PointF(grav * (40 - 1f * t), 0f);
                pF[1] = new PointF((float)0.98 * (30f - 1f * t), 1f * t - 20f);
            }
            else
            {
                // Last quarter: the front climbs at 40 - t with zero strain, and at t = 40 all
                // three points reach zero.
                pF[0] = new PointF(grav * (40 - 1f * t), 0f);
                pF[1] = new PointF(0f, 40 - 1f * t);
            }
            penBlack.Color = Color.Red;
            penBlack.Width = (float)0.2;
            g.DrawLines(penBlack, pF);
        }

        private float u0x(float x)
        {
            return grav * (l - x);
        }

        private float fx(float x)
        {
            while (x < 0f) x += 40f;
            while (x > 40f) x -= 40f;
            // Slope of f, wrapped the same way: 0.245 (x - l) on the first half, -0.245 (x - 30)
            // on the second.
            if (x <= 20f) return 0.245f * (x - l);
            else return -0.245f * (x - 30f);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Returns to the natural-length state and stops; the next start begins from t = 0.
            t = 0;
            timer1.Enabled = false;
            buttonExe.Text = "スタート";
            this.Refresh();
        }
    }
}
