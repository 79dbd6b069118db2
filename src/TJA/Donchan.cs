using Amaoto;
using DxLibDLL;

namespace TJA
{
    class Donchan
    {
        /// <summary>
        /// 1039 frames, the same images as the play screen's mascot.
        /// </summary>
        public static Texture[] A = new Texture[1039];
        public static Counter c = new Counter(0, 1039, 5000, true);

        public void Draw()
        {
            // Every call restarts the counter and loads all 1039 textures again before drawing one
            // frame.
            c.Start();
            for (int i = 0; i < 1039; i++)
            {
                A[i] = new Texture("Texture\\Enso\\Chara\\Normal\\" + i.ToString() + ".png");
            }

            c.Tick();
            A[c.Value].Draw(-50, -50);
        }
    }
}
