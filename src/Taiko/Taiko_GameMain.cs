/*
 * Sets up a 1920 by 1080 windowed DxLib screen shown at half size, then runs the frame loop: clear
 * the screen, read keys, update and draw the current scene, and flip.
 */
using Amaoto;
using DxLibDLL;

namespace Taiko
{
    class Taiko_GameMain
    {

        public Counter MainTimer = new Counter(0 - 2500, int.MaxValue, 1000);

        static void Main(string[] args)
        {
            DX.SetOutApplicationLogValidFlag(0);
            DX.ChangeWindowMode(1);
            DX.SetGraphMode(1920, 1080, 32);
            DX.SetMainWindowText("TJA");
            DX.SetWindowStyleMode(7);
            DX.SetWindowSizeChangeEnableFlag(1);
            DX.SetAlwaysRunFlag(1);
            DX.SetWindowSizeExtendRate(0.5);
            DX.SetUseMaskScreenFlag(1);
            DX.DxLib_Init();
            DX.SetDrawScreen(DX.DX_SCREEN_BACK);
            DxLibDLL.DX.DxLib_Init();
            DxLibDLL.DX.SetDrawScreen(DX.DX_SCREEN_BACK);
            Input input = new Input();

            while (DX.ProcessMessage() == 0)
            {
                DX.ClearDrawScreen();

                // Keys are read before the scene update, so scenes see this frame's press counts.
                Taiko_Nyuryoku.Instance.Taiko_Koushin();

                Taiko_BamenControl.Instance.Koushin();
                Taiko_BamenControl.Instance.Byoga();

                input.Update();
                // Key code 1 ends DxLib from inside the loop. Main also ends it once
                // ProcessMessage stops returning 0.
                if (input.IsPushedKey(1))
                {
                    DX.DxLib_End();
                }

                DX.ScreenFlip();
            }
            DxLibDLL.DX.DxLib_End();
        }

    }
}
