/*
 * Tracks how many consecutive frames each of the 256 DxLib keys has been held.
 */
using DxLibDLL;

namespace Taiko
{
    class Taiko_Nyuryoku
    {
        byte[] bytes = new byte[256];
        int[] cntBytes = new int[256];
        public static Taiko_Nyuryoku Instance { get; private set; }

        static Taiko_Nyuryoku()
        {
            Instance = new Taiko_Nyuryoku();
        }

        public int Taiko_GetCount(int Taiko_key)
        {
            return cntBytes[Taiko_key];
        }
        public void Taiko_Koushin()
        {
            // GetHitKeyStateAll returns 0 on success; otherwise the counts stay as they were. A
            // key held for three frames reads 1, 2, 3, then 0 after release.
            if (DX.GetHitKeyStateAll(bytes) == 0)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    if (bytes[i] != 0) { cntBytes[i]++; }
                    else { cntBytes[i] = 0; }
                }
            }
        }
    }
}
