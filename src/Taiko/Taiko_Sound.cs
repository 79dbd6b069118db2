using DxLibDLL;

namespace Taiko
{
    /// <summary>
    /// Each sound is loaded once, on the class's first use, and every hit plays that handle.
    /// </summary>
    class Taiko_Sound
    {
        static int Taiko_Don = DX.LoadSoundMem("Sound\\Don.ogg");
        static int Taiko_Ka = DX.LoadSoundMem("Sound\\Ka.ogg");

        public static void Don()
        {
            DX.PlaySoundMem(Taiko_Don, DX.DX_PLAYTYPE_BACK);
        }
        public static void Kat()
        {
            DX.PlaySoundMem(Taiko_Ka, DX.DX_PLAYTYPE_BACK);
        }
    }
}
