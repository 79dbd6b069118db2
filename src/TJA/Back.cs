/*
 * Draws the play screen's layered background. BackGBUP tiles six images across the screen through
 * DxDLLEx.DrawTileGraph, Line draws the base overlay, and BackGB draws the drum and the lower
 * background. Each scroll call moves the tiles one pixel left, so the shared field xf carries the
 * scroll position from frame to frame, and calling it once per frame gives steady motion.
 */
using DxLibDLL;

namespace TJA
{
    class Back
    {
        int alpha = 255;
        int add = -1;
        int alpha1 = 0;
        int add1 = 10;
        int count = 0;
        /// <summary>
        /// Horizontal scroll offset in pixels. It only decreases, by one per scroll call, and
        /// DrawTileGraph reduces it modulo the tile width.
        /// </summary>
        float xf = 0;
        float yf = 0;

        /// <summary>
        /// These graph handles are loaded when the object is constructed, so a Back must be created
        /// after DxLib has been initialised.
        /// </summary>
        int Mtaiko = DX.LoadGraph("Texture\\Enso\\m_taiko\\1.png");
        int Background = DX.LoadGraph("Texture\\Enso\\Background\\Back.png");

        int Background_up = DX.LoadGraph("Texture\\Enso\\Background_up\\UPScroll_0.png");
        int Background_up2 = DX.LoadGraph("Texture\\Enso\\Background_up\\Normal_Mof.PNG");
        int Background_up3 = DX.LoadGraph("Texture\\Enso\\Background_up\\UPScroll_1.png");
        int Chara = DX.LoadGraph("Texture\\Enso\\Background_up\\Chara.PNG");
        int Normal0 = DX.LoadGraph("Texture\\Enso\\Background_up\\Normal_0.PNG");
        int Normal1 = DX.LoadGraph("Texture\\Enso\\Background_up\\Normal_1.PNG");
        int Normal2 = DX.LoadGraph("Texture\\Enso\\Background_up\\Normal_2.PNG");

        int Base = DX.LoadGraph("Texture\\Enso\\Base\\Base.png");

        public void BackGB()
        {

            DX.DrawGraph(-4, 273, Mtaiko, DX.TRUE);
            DX.DrawGraph(0, 540, Background, DX.TRUE);
        }
        public void BackGBUP()
        {

            alpha += add;
            if (alpha == 0 || alpha == 255)
            {
                add = -add;
            }
            // All six layers share xf, so they scroll together. The first layer passes 0 as its
            // vertical offset, while the rest pass yf.
            DxDLLEx.DrawTileGraph(0, 0 + 1920, 0, 0 + 1080, xf, 0, Background_up);
            DxDLLEx.DrawTileGraph(0, 0 + 1920, 0, 0 + 1080, xf, yf, Background_up2);
            DxDLLEx.DrawTileGraph(0, 0 + 1920, 0, 0 + 1080, xf, yf, Background_up3);
            DxDLLEx.DrawTileGraph(0, 0 + 1920, 0, 0 + 1080, xf, yf, Normal0);
            DxDLLEx.DrawTileGraph(0, 0 + 1920, 0, 0 + 1080, xf, yf, Normal1);
            DxDLLEx.DrawTileGraph(0, 0 + 1920, 0, 0 + 1080, xf, yf, Normal2);
            count++;
            xf--;
        }
        public void BackGBUP_Clear()
        {

            alpha += add;
            if (alpha == 0 || alpha == 255)
            {
                add = -add;
            }
            DxDLLEx.DrawTileGraph(0, 0 + 1920, 0, 0 + 1080, xf, 0, Background_up);
            DxDLLEx.DrawTileGraph(0, 0 + 1920, 0, 0 + 1080, xf, yf, Background_up2);
            DxDLLEx.DrawTileGraph(0, 0 + 1920, 0, 0 + 1080, xf, yf, Background_up3);
            DxDLLEx.DrawTileGraph(0, 0 + 1920, 0, 0 + 1080, xf, yf, Normal0);
            DxDLLEx.DrawTileGraph(0, 0 + 1920, 0, 0 + 1080, xf, yf, Normal1);
            DxDLLEx.DrawTileGraph(0, 0 + 1920, 0, 0 + 1080, xf, yf, Normal2);
            count++;
            xf--;
        }
        public void Line()
        {
            // This is drawn at the origin without tiling, so it covers the scrolled layers when it
            // is called after BackGBUP.
            DX.DrawGraph(0, 0, Base, DX.TRUE);
        }
    }
}
