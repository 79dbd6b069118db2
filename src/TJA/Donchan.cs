using Amaoto;
using DxLibDLL;

namespace TJA
{
    class Donchan
    {
        /// <summary>
        /// 1039 frames, the same images as the play screen's mascot.
        /// </summary>
        public static Texture[] CharaFrames = new Texture[1039];
        public static Counter CharaCounter = new Counter(0, 1038, 5000, true);

        public void Draw()
        {
            // The first call starts the counter and loads all 1039 textures; every call draws one
            // frame.
            if (CharaCounter.State == TimerState.Ready)
            {
                CharaCounter.Start();
                for (int i = 0; i < CharaFrames.Length; i++)
                {
                    CharaFrames[i] = new Texture("Texture\\Enso\\Chara\\Normal\\" + i.ToString() + ".png");
                }
            }

            CharaCounter.Tick();
            CharaFrames[CharaCounter.Value].Draw(-50, -50);
        }
    }
}
