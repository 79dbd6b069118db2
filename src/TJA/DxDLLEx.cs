/*
 * Tiles one image over the whole draw screen at a wrapped offset, which produces scrolling
 * backgrounds.
 */
using DxLibDLL;

namespace TJA
{
    class DxDLLEx
    {
        public static int DrawTileGraph(int x1, int x2, int y1, int y2, float txf, float tyf, int GrHandle)
        {
            int w, h;
            DX.GetGraphSize(GrHandle, out w, out h);
            txf %= w;
            tyf %= h;
            DX.GetDrawScreenSize(out x2, out y2);
            // Tiles run from index -1 to one past the screen edge, so no gap shows at any offset.
            // C# % keeps the sign, so xf -450 with a width of 400 gives -50.
            for (int y = -1; y < y2 / h + 2; y++)
            {
                for (int x = -1; x < x2 / w + 2; x++)
                {
                    DX.DrawGraphF(x * w + txf, y * h + tyf, GrHandle, DX.TRUE);
                }
            }
            return 0;
        }
    }
}
