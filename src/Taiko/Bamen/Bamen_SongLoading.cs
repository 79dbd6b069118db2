/*
 * Shows a loading message for 280 frames, then a completion message, and at frame 300 starts the
 * play scene. Building that scene loads its chart, song and textures.
 */
using DxLibDLL;

namespace Taiko.Bamen
{
    class Bamen_SongLoading : Taiko_BamenBase
    {
        public static int Font = DX.CreateFontToHandle("FOT-大江戸勘亭流 Std E", 50, 1, 3, 1, 4);
        int loadcount = 0;

        public static Taiko_BamenBase Sakusei()
        {
            return new Bamen_SongLoading();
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

            if (loadcount < 280)
            {
                DX.DrawStringToHandle(20, 20, "ロード中", DX.GetColor(255, 255, 255), Font);
            }
            if (loadcount > 280)
            {
                DX.DrawStringToHandle(20, 20, ("ロード完了\n演奏画面へ移動中..."), DX.GetColor(255, 255, 255), Font);
            }
            // This check runs after drawing, so this frame's message still shows. loadcount
            // belongs to the instance, so each visit starts again from 0.
            if (loadcount == 300)
            {
                Taiko_BamenControl.Instance.ChangeBamen("Enso");
            }
            loadcount++;
        }

        public override void Owari()
        {

        }
    }
}
