/*
 * A result scene that only sets the draw mode and returns to song select when key code 28 is
 * pressed.
 */
using DxLibDLL;

namespace Taiko.Bamen
{
    class Bamen_Result : Taiko_BamenBase
    {
        public static Taiko_BamenBase Sakusei()
        {
            return new Bamen_Result();
        }

        public override void Hajimari()
        {

        }

        public override void Koushin()
        {
            // A count of 1 means the key went down this frame, so holding the key switches scenes
            // only once.
            if (Taiko_Nyuryoku.Instance.Taiko_GetCount(28) == 1)
            {
                Taiko_BamenControl.Instance.ChangeBamen("SongSelect");
            }
        }

        public override void Byoga()
        {
            DX.SetDrawMode(DX.DX_DRAWMODE_BILINEAR);
        }

        public override void Owari()
        {

        }
    }
}
