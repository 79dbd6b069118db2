/*
 * Shows a timed start-up screen. For the first 400 drawn frames it lists device names with a green
 * status column, then it shows a completion message, and on frame 500 it switches to song select.
 * Timing counts Byoga calls, so it follows the frame rate, not clock time.
 */
using DxLibDLL;

namespace Taiko.Bamen
{
    class Bamen_Loading : Taiko_BamenBase
    {
        /// <summary>
        /// The font is created once, on the class's first use, and every instance shares it.
        /// </summary>
        public static int Font = DX.CreateFontToHandle("FOT-スーラ Pro EB", 32, 1, 34);
        int loadcount = 0;

        public static Taiko_BamenBase Sakusei()
        {
            return new Bamen_Loading();
        }

        public override void Hajimari()
        {

        }

        public override void Koushin()
        {
            
        }

        public override void Byoga()
        {
            DX.SetDrawMode(DX.DX_DRAWMODE_BILINEAR);
            string Load_0 = "DONGLE\nBACKUP\nUS I／O\nCREDIT\nNETWORK\nUPDATER\nCARD READER-WRITER\nQR CODE READER";
            string Load_1 = "\u3000\u3000正常\n\u3000\u3000正常\n\u3000\u3000正常\n\u3000\u3000正常\n\u3000\u3000正常\n\u3000\u3000正常\n\u3000\u3000正常\n\u3000\u3000正常";
            if (loadcount < 400)
            {
                DX.DrawStringToHandle(960 - DX.GetDrawStringWidthToHandle("DEVICE CHECK", "DEVICE CHECK".Length, Font) + 80, 20 + 0, "DEVICE CHECK", DX.GetColor(255, 255, 255), Font);
                // The names are right-aligned to x 960. The status column starts at 960 plus its
                // own width, so its position depends on its text.
                DX.DrawStringToHandle(960 - DX.GetDrawStringWidthToHandle(Load_0, Load_0.Length, Font) + 000, 20 + 240, Load_0, DX.GetColor(255, 255, 255), Font);
                DX.DrawStringToHandle(960 + DX.GetDrawStringWidthToHandle(Load_1, Load_1.Length, Font), 20 + 240, Load_1, DX.GetColor(0, 255, 0), Font);
                DX.DrawStringToHandle(960 - DX.GetDrawStringWidthToHandle("S12100-1-NA-MPR0-A18", "S12100-1-NA-MPR0-A18".Length, Font) + 170, 20 + 760, "S12100-1-NA-MPR0-A18", DX.GetColor(255, 255, 255), Font);
            }
            if (loadcount > 400)
            {
                DX.DrawStringToHandle(960 - DX.GetDrawStringWidthToHandle("Loading Complete.\nChange Scene ''SongSelect''. " , "Loading Complete.\nChange Scene ''SongSelect''. ".Length, Font) + 0, 20 + 0, "Loading Complete.\nChange Scene ''SongSelect''. ", DX.GetColor(255, 255, 255), Font);
            }
            if (loadcount == 500)
            {
                // ChangeBamen ends this scene and starts the next one before this call returns.
                // The counter still increments afterwards.
                Taiko_BamenControl.Instance.ChangeBamen("SongSelect");
            }
            loadcount++;
        }

        public override void Owari()
        {

        }
    }
}
