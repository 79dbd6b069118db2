using DxLibDLL;

namespace Taiko
{
    /// <summary>
    /// Each call loads the file again and gets a new handle that is never deleted, so handles pile
    /// up with every hit.
    /// </summary>
    class Taiko_Sound
    {
        public static void Don()
        {
            int Taiko_Don = DX.LoadSoundMem("Sound\\Don.ogg");
            DX.PlaySoundMem(Taiko_Don, DX.DX_PLAYTYPE_BACK);
        }
        public static void Kat()
        {
            int Taiko_Ka = DX.LoadSoundMem("Sound\\Ka.ogg");
            DX.PlaySoundMem(Taiko_Ka, DX.DX_PLAYTYPE_BACK);
        }
    }
}
