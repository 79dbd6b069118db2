/*
 * Runs the song select screen. Hajimari starts the character counter and loads its 59 frames.
 * Koushin reads keys through Taiko_Nyuryoku to play hit sounds and to move to the song loading
 * scene. Byoga draws a scrolling background, a pulsing coin panel, the character and a column of
 * song bars, and Owari releases the graphics. The images load in field initialisers, but the
 * character frames exist only after Hajimari. Every bar shows the title of the one chart read at
 * construction.
 */
using Amaoto;
using DxLibDLL;
using System.IO;
using System.Text;
using TJADotNet.Format;

namespace Taiko.Bamen
{
    class Bamen_SongSelect : Taiko_BamenBase
    {
        int x = 0;
        int y = 0;

        /// <summary>
        /// Fade level for the add-blended coin panel. It moves by add each frame and bounces
        /// between 255 and 0, so one full cycle takes 510 frames.
        /// </summary>
        int alpha = 255;
        int add = -1;

        int loadcount = 0;

        public static int Font = DX.CreateFontToHandle("FOT-大江戸勘亭流 Std E", 50, 1, 3, 1, 4);

        int bg = DX.LoadGraph("Texture\\SongSelect\\bg_sample.png");
        int bar = DX.LoadGraph("Texture\\SongSelect\\Bar_Namco.png");
        int bar_white = DX.LoadGraph("Texture\\SongSelect\\Bar_White.png");
        int sb = DX.LoadGraph("Texture\\SongSelect\\ScoreBoard.png");
        int tb = DX.LoadGraph("Texture\\SongSelect\\Timer_Base.png");
        int rc = DX.LoadGraph("Texture\\SongSelect\\Remnant_Coins.png");
        int nsb = DX.LoadGraph("Texture\\SongSelect\\NowSong_Base.png");

        Texture[] CharaFrames = new Texture[59];
        /// <summary>
        /// Its Value indexes CharaFrames, so its range of 0 to 58 must match the 59 textures.
        /// </summary>
        Counter charaCounter = new Counter(0, 58, 20000, true);

        TJADotNet.TJADotNet TJA = new TJADotNet.TJADotNet(File.ReadAllText("Songs\\憎悪と醜悪の花束.tja", Encoding.GetEncoding("Shift_JIS")));

        public static Taiko_BamenBase Sakusei()
        {
            return new Bamen_SongSelect();
        }

        public override void Hajimari()
        {
            charaCounter.Start();
            for (int i = 0; i < CharaFrames.Length; i++)
            {
                CharaFrames[i] = new Texture("Texture\\SongSelect\\Chara\\Normal\\" + i.ToString() + ".png");
            }
        }

        public override void Koushin()
        {
            charaCounter.Tick();

            // Key code 28 plays don, and while loadcount is below 60 it also changes the scene.
            // ChangeBamen calls this scene's Owari at once, and the Byoga that follows in the same
            // frame goes to the new scene.
            if (Taiko_Nyuryoku.Instance.Taiko_GetCount(28) == 1)
            {
                Taiko_Sound.Don();
                if (loadcount < 60)
                {
                    Taiko_BamenControl.Instance.ChangeBamen("SongLoading");
                }
                loadcount++;
            }
            // These key codes play hit sounds only on the frame a key first goes down.
            if (Taiko_Nyuryoku.Instance.Taiko_GetCount(33) == 1)
            {
                Taiko_Sound.Don();
            }
            if (Taiko_Nyuryoku.Instance.Taiko_GetCount(36) == 1)
            {
                Taiko_Sound.Don();
            }
            if (Taiko_Nyuryoku.Instance.Taiko_GetCount(32) == 1)
            {
                Taiko_Sound.Kat();
            }
            if (Taiko_Nyuryoku.Instance.Taiko_GetCount(37) == 1)
            {
                Taiko_Sound.Kat();
            }
        }

        public override void Byoga()
        {
            DX.SetDrawMode(DX.DX_DRAWMODE_BILINEAR);

            // Two copies 1920 px apart make a seamless horizontal scroll. x grows by 2 per frame
            // and drops back to 0 after reaching 1920.
            DX.DrawGraph(x, y, bg, 1);
            DX.DrawGraph(x - 1920, y, bg, 1);
            if (x == 1920) x = 0;

            alpha += add;
            if (alpha == 0 || alpha == 255)
            {
                add = -add;
            }

            DX.DrawGraph(0, 0, sb, 1);
            DX.DrawGraph(0, 0, tb, 1);

            // Add blending at the current alpha makes the coin panel pulse. The mode is reset
            // afterwards so later draws are not affected.
            DX.SetDrawBlendMode(DX.DX_BLENDMODE_ADD, alpha);
            DX.DrawGraph(0, 0, rc, 1);
            DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);

            DX.DrawGraph(0, 0, nsb, 1);

            CharaFrames[charaCounter.Value].Draw(20, 580);

            int width = 942;
            int height = 136;
            // The centre bar is 942 by 136 and centred on 960, 540, which gives a top-left corner
            // of 489, 472.
            int Left_x = 960 - width / 2;
            int Right_x = 960 + width / 2;
            int Upper_y = 540 - height / 2;
            int Lower_y = 540 + height / 2;
            string Name_New = TJA.Chart.Info.Title;
            Encoding encoding = Encoding.GetEncoding("Shift_JIS");

            DX.DrawGraph(Left_x - 0, Upper_y - 0, bar, 1);
            DX.DrawGraph(Left_x - 0, Upper_y - 0, bar_white, 1);
            // The title is centred on the screen and raised by half the font size. Its width is
            // measured with its Shift_JIS byte count as the length.
            DX.DrawStringToHandle((1920 / 2) - (DX.GetDrawStringWidthToHandle(Name_New, encoding.GetByteCount(Name_New), Font) / 2) - 0, (1080 / 2) - (DX.GetFontSizeToHandle(Font) / 2) - 0, Name_New, DX.GetColor(255, 255, 255), Font);

            // Five more bars step up and left by 48 and 148 px each. For example, i = 1 puts a bar
            // at 441, 324, and i = 5 puts one at 249, -268, partly off screen.
            for (int i = 1; i <= 5; i++)
            {
                DX.DrawGraph(Left_x - (48 * i), Upper_y - (148 * i), bar, 1);
                DX.DrawGraph(Left_x - (48 * i), Upper_y - (148 * i), bar_white, 1);
                DX.DrawStringToHandle((1920 / 2) - (DX.GetDrawStringWidthToHandle(Name_New, encoding.GetByteCount(Name_New), Font) / 2) - (48 * i), (1080 / 2) - (DX.GetFontSizeToHandle(Font) / 2) - (148 * i), Name_New, DX.GetColor(255, 255, 255), Font);
            }
            // This mirrors the loop above, stepping down and right, so i = 5 lands at 729, 1212,
            // below the screen.
            for (int i = 1; i <= 5; i++)
            {
                DX.DrawGraph(Left_x + (48 * i), Upper_y + (148 * i), bar, 1);
                DX.DrawGraph(Left_x + (48 * i), Upper_y + (148 * i), bar_white, 1);
                DX.DrawStringToHandle((1920 / 2) - (DX.GetDrawStringWidthToHandle(Name_New, encoding.GetByteCount(Name_New), Font) / 2) + (48 * i), (1080 / 2) - (DX.GetFontSizeToHandle(Font) / 2) + (148 * i), Name_New, DX.GetColor(255, 255, 255), Font);
            }

            x = x + 2;
        }

        public override void Owari()
        {
            // Frees the handles loaded at construction and the frames loaded by Hajimari, so it
            // relies on Hajimari having run.
            foreach (int graph in new[] { bg, bar, bar_white, sb, tb, rc, nsb }) DX.DeleteGraph(graph);
            foreach (Texture texture in CharaFrames) texture.Dispose();
        }
    }
}
