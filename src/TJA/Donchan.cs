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
        public static Counter c = new Counter(0, 1038, 5000, true);

        public void Draw()
        {
            // The first call starts the counter and loads all 1039 textures; every call draws one
            // frame.
            if (c.State == TimerState.Ready)
            {
                c.Start();
                for (int i = 0; i < 1039; i++)
                {
                    A[i] = new Texture("Texture\\Enso\\Chara\\Normal\\" + i.ToString() + ".png");
                }
            }

            c.Tick();
            A[c.Value].Draw(-50, -50);
        }
    }
}
