using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Mono's Windows Forms is not safe across threads: one form at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Spring3.Tests
{
    // Each test drives the real Form1, shown as Program.Main shows it (under Xvfb).
    public class Form1Tests : IDisposable
    {
        const float l = Form1.l;  // natural length; the static stretch of the free end is 0.245 l² = 24.5
        readonly Form1 form = new Form1();

        public Form1Tests() { form.Show(); }
        public void Dispose() { form.Dispose(); }

        /// <summary>
        /// A renamed field makes GetField return null, so GetValue throws instead of the test
        /// reading a wrong value.
        /// </summary>
        T Field<T>(string name) =>
            (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        Timer Timer => Field<Timer>("timer1");
        Button Button(string name) => (Button)form.Controls[name];

        void WaitForTick()
        {
            float before = form.t;
            DateTime end = DateTime.Now.AddSeconds(3);
            while (form.t == before && DateTime.Now < end) Application.DoEvents();
            Assert.NotEqual(before, form.t);
        }

        Bitmap Render(string panel, float t)
        {
            // t is set before drawing so the panel paints that moment.
            form.t = t;
            Control c = form.Controls[panel];
            var bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
            return bmp;
        }

        // The spring's marks at time t, as DrawSpring leaves them while painting pBSpring.
        float[] Marks(float t)
        {
            Render("pBSpring", t).Dispose();
            // Copied so that later renders cannot change marks already taken, since several Marks
            // results are compared together.
            return (float[])Field<float[]>("xs").Clone();
        }

        // Whether a pixel within 3 of the point (x, y) of a graph with the given ranges matches.
        static bool Drawn(Bitmap bmp, float x, float y, float xmin, float xmax, float ymin, float ymax, Func<Color, bool> match)
        {
            // Pixel rows count down from the top, so ymin maps to row 0. For example, x = 0 on a
            // range of -3 to 3 lands on column Width / 2.
            int px = (int)((x - xmin) / (xmax - xmin) * bmp.Width), py = (int)((y - ymin) / (ymax - ymin) * bmp.Height);
            for (int i = Math.Max(0, px - 3); i <= Math.Min(bmp.Width - 1, px + 3); i++)
                for (int j = Math.Max(0, py - 3); j <= Math.Min(bmp.Height - 1, py + 3); j++)
                    if (match(bmp.GetPixel(i, j))) return true;
            return false;
        }
        static bool Red(Color c) => c.R > 200 && c.G < 100 && c.B < 100;
        static bool Dark(Color c) => c.R < 110 && c.G < 110 && c.B < 110;
        /// <summary>
        /// Black also passes, so this checks only that some neutral mark lies nearby.
        /// </summary>
        static bool Gray(Color c) => Math.Abs(c.R - c.B) < 20 && c.R < 200;
        static bool Blue(Color c) => c.B - c.R > 80 && c.G < 220;
        static bool Orange(Color c) => c.R > 200 && c.G > 100 && c.G < 220 && c.B < 150;

        [Fact]
        public void StartShowsTheSpringAtRest()
        {
            Assert.Equal("上端が固定されたばねを自然長にして落下させた場合", form.Text);
            foreach (var name in new[] { "pBSpring", "pictureBox1", "pictureBox2" })
                Assert.Equal(Color.White, form.Controls[name].BackColor);
            Assert.Equal("スタート", Button("buttonExe").Text);
            Assert.Equal("リセット", Button("button1").Text);
            Assert.Equal(200, Timer.Interval);
            Assert.False(Timer.Enabled);
            Assert.Equal(40f, Field<float>("period"));
            Assert.Equal(0f, form.t);
            float[] xs = Marks(0);
            // At rest the 31 marks are evenly spaced over the natural length.
            for (int i = 0; i <= 30; i++) Assert.Equal(l * i / 30, xs[i], 3);
        }

        [Fact]
        public void StartStopResume()
        {
            Button("buttonExe").PerformClick();
            Assert.Equal("停止", Button("buttonExe").Text);
            WaitForTick();
            // Each tick advances t by 0.5.
            Assert.Equal(0.5f, form.t);

            Button("buttonExe").PerformClick();
            Assert.Equal("再開", Button("buttonExe").Text);
            Assert.False(Timer.Enabled);
            // 0.6 s is three 200 ms intervals, so a timer that was still running would have ticked
            // in this time.
            DateTime end = DateTime.Now.AddSeconds(0.6);
            while (DateTime.Now < end) Application.DoEvents();
            Assert.Equal(0.5f, form.t);

            Button("buttonExe").PerformClick();
            Assert.Equal("停止", Button("buttonExe").Text);
            WaitForTick();
            Assert.Equal(1f, form.t);
        }

        [Fact]
        public void ResetStopsAtTimeZero()
        {
            form.t = 15;
            Button("buttonExe").PerformClick();
            Button("button1").PerformClick();
            Assert.Equal(0f, form.t);
            Assert.False(Timer.Enabled);
            Assert.Equal("スタート", Button("buttonExe").Text);
        }

        [Fact]
        public void ResizeLaysThePanelsOverTheClientArea()
        {
            form.ClientSize = new Size(980, 600);
            // 80 + 3 w + 3 gaps of 12 = 980 across, 12 + h + 12 = 600 down
            Assert.Equal(new Rectangle(80, 12, 288, 576), form.Controls["pBSpring"].Bounds);
            Assert.Equal(new Rectangle(380, 12, 288, 576), form.Controls["pictureBox1"].Bounds);
            Assert.Equal(new Rectangle(680, 12, 288, 576), form.Controls["pictureBox2"].Bounds);
        }

        [Fact]
        public void SpringPanelDrawsTheMarksAndGuideLines()
        {
            // At t = 2l the wave is back at the top and the free end is at its lowest, twice the static stretch.
            using (Bitmap bmp = Render("pBSpring", 20))
            {
                // 49 is twice the static stretch of 24.5.
                Assert.Equal(l + 49, Field<float[]>("xs")[30], 3);
                Assert.True(Drawn(bmp, 0, l + 49, -3, 3, -1, 65, Dark));
                foreach (float y in new[] { l, l + 24.5f, l + 49 })
                    Assert.True(Drawn(bmp, -2.5f, y, -3, 3, -1, 65, Gray));
            }
        }

        [Fact]
        public void DrawSpringFollowsEachPhase()
        {
            // Until the wave front x = t reaches the free end, the spring below it falls freely: 0.245 t².
            float[] xs = Marks(4);
            Assert.Equal(0f, xs[0]);
            // With l = 10, mark i sits at i / 3, so marks 13 and up (4.33 and below) lie past the
            // front at x = 4. They have fallen 0.245 · 4² = 3.92.
            for (int i = 13; i <= 30; i++) Assert.Equal(l * i / 30 + 0.245f * 16, xs[i], 3);
            // Released at rest, the motion is symmetric in time about t = 2l: t and 4l - t look alike.
            float[] t5 = Marks(5), t35 = Marks(35), t15 = Marks(15), t25 = Marks(25), t40 = Marks(40);
            for (int i = 0; i <= 30; i++)
            {
                Assert.Equal(t5[i], t35[i], 3);
                Assert.Equal(t15[i], t25[i], 3);
                Assert.Equal(l * i / 30, t40[i], 3);
            }
        }

        [Fact]
        public void DisplacementPanelDrawsTheWavesAndTheirSum()
        {
            // Drawn at a fifth of the displacement across, along the spring down.
            using (Bitmap bmp = Render("pictureBox1", 5))
            {
                // Displacement is scaled by 0.2 onto the horizontal range -4 to 12. Position along
                // the spring runs down the vertical range -l to 2l.
                Func<float, float, Func<Color, bool>, bool> at = (u, x, m) => Drawn(bmp, 0.2f * u, x, -4, 12, -l, 2 * l, m);
                Assert.True(at(0.245f * 25, l, Red));          // the free end still falls freely
                Assert.True(at(24.5f, l, Gray));               // static shape u0 at the free end
                // u(x, 0) = 0 gives f = -u0 / 2 on the spring, odd about the fixed end: u0(5) = 18.375
                Assert.True(at(-18.375f / 2, 0, Blue));        // f(0 + t)
                Assert.True(at(18.375f / 2, 0, Orange));       // f(0 - t)
            }
        }

        [Fact]
        public void StrainPanelDrawsTheStrainAlongTheSpring()
        {
            using (Bitmap bmp = Render("pictureBox2", 5))
            {
                Func<float, float, bool> red = (e, x) => Drawn(bmp, e, x, -4, 12, -l, 2 * l, Red);
                // 0.49 is 2 · 0.245, the slope of the strain against time.
                Assert.True(red(0.49f * 5, 0));          // g t at the fixed end
                Assert.True(red(0.49f * 5 / 2, 2.5f));   // falling linearly to the wave front at x = t
                Assert.True(red(0, 7.5f));               // no strain below it
            }
        }

        [Fact]
        public void TimeWrapsOncePastThePeriod()
        {
            form.t = 39.5f;
            Button("buttonExe").PerformClick();
            WaitForTick();
            // Reaching exactly the period of 40 does not wrap yet.
            Assert.Equal(40f, form.t);
            WaitForTick();
            // Only the tick after 40 wraps, and it wraps to 0.5 rather than 0.
            Assert.Equal(0.5f, form.t);
        }
    }
}
