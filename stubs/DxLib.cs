// A plain stand-in for DxLib's C# wrapper (DxLibDLL.DX), whose native DLL runs on Windows only.
// It is this program's window, renderer, keyboard and sound device, with only the members that the
// screens and the Amaoto replacement call: a WinForms window, a System.Drawing back buffer, the
// window's keys under DxLib's key codes, and sounds that are written on standard output.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace DxLibDLL
{
    public static class DX
    {
        public const int TRUE = 1;
        public const int DX_SCREEN_BACK = -2;
        public const int DX_PLAYTYPE_BACK = 1;
        public const int DX_DRAWMODE_BILINEAR = 1;
        public const int DX_BLENDMODE_NOBLEND = 0;
        public const int DX_BLENDMODE_ADD = 2;

        /// <summary>1 for each key held down, under DxLib's key codes; the window and tests set it.</summary>
        public static readonly byte[] KeyState = new byte[256];
        static readonly Dictionary<Keys, int> KeyCodes = new Dictionary<Keys, int>
        {
            { Keys.Escape, 1 }, { Keys.Enter, 28 }, { Keys.D, 32 }, { Keys.F, 33 }, { Keys.J, 36 }, { Keys.K, 37 }
        };

        static string title = "";
        static double extendRate = 1;
        static Form window;
        static Bitmap screen;
        static Graphics graphics;
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static long lastFlip;
        static ImageAttributes blend;

        static readonly List<Bitmap> graphs = new List<Bitmap>();
        static readonly List<Font> fonts = new List<Font>();
        static readonly List<string> sounds = new List<string>();
        static readonly HashSet<int> playing = new HashSet<int>();

        static DX()
        {
            SetGraphMode(640, 480, 32);
        }

        /// <summary>
        /// These setters, SetDrawScreen and SetDrawMode only return 0 in this stub; in DxLib they
        /// change the log output, window mode, window style, resizing, background running, mask
        /// screen, draw target and draw mode.
        /// </summary>
        public static int SetOutApplicationLogValidFlag(int Flag) { return 0; }
        public static int ChangeWindowMode(int Flag) { return 0; }
        public static int SetWindowStyleMode(int Mode) { return 0; }
        public static int SetWindowSizeChangeEnableFlag(int Flag) { return 0; }
        public static int SetAlwaysRunFlag(int Flag) { return 0; }
        public static int SetUseMaskScreenFlag(int Flag) { return 0; }
        public static int SetDrawScreen(int DrawScreen) { return 0; }
        public static int SetDrawMode(int DrawMode) { return 0; }

        public static int SetGraphMode(int ScreenSizeX, int ScreenSizeY, int ColorBitDepth)
        {
            screen = new Bitmap(ScreenSizeX, ScreenSizeY);
            graphics = Graphics.FromImage(screen);
            graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            return 0;
        }

        public static int SetMainWindowText(string WindowText)
        {
            title = WindowText;
            return 0;
        }

        public static int SetWindowSizeExtendRate(double ExRate)
        {
            extendRate = ExRate;
            return 0;
        }

        public static int DxLib_Init()
        {
            if (window != null) return 0;
            window = new Form
            {
                Text = title,
                BackColor = Color.Black,
                ClientSize = new Size((int)(screen.Width * extendRate), (int)(screen.Height * extendRate))
            };
            window.KeyDown += (sender, e) => SetKey(e.KeyCode, 1);
            window.KeyUp += (sender, e) => SetKey(e.KeyCode, 0);
            window.Show();
            return 0;
        }

        static void SetKey(Keys key, byte state)
        {
            if (KeyCodes.TryGetValue(key, out int code)) KeyState[code] = state;
        }

        public static int ProcessMessage()
        {
            Application.DoEvents();
            return window == null || window.IsDisposed ? -1 : 0;
        }

        public static int DxLib_End()
        {
            if (window != null && !window.IsDisposed) window.Close();
            return 0;
        }

        public static int ClearDrawScreen()
        {
            graphics.Clear(Color.Black);
            return 0;
        }

        /// <summary>Shows the back buffer scaled into the window, at about 60 frames a second.</summary>
        public static int ScreenFlip()
        {
            if (window != null && !window.IsDisposed)
            {
                using (var g = window.CreateGraphics())
                {
                    g.DrawImage(screen, window.ClientRectangle);
                }
            }
            // DxLib's ScreenFlip waits for the display's vertical sync by default; this stub
            // sleeps instead until about 16 ms have passed since the last flip.
            long wait = lastFlip + 1000 / 60 - clock.ElapsedMilliseconds;
            if (wait > 0) Thread.Sleep((int)wait);
            lastFlip = clock.ElapsedMilliseconds;
            return 0;
        }

        public static long GetNowHiPerformanceCount()
        {
            return clock.Elapsed.Ticks / 10;
        }

        public static int LoadGraph(string FileName)
        {
            // Opened rather than checked with File.Exists, which MONO_IOMAP doesn't cover.
            try
            {
                using (var stream = File.OpenRead(FileName))
                using (var image = Image.FromStream(stream))
                {
                    graphs.Add(new Bitmap(image));
                }
            }
            catch (IOException)
            {
                return -1;
            }
            return graphs.Count - 1;
        }

        public static int DeleteGraph(int GrHandle)
        {
            if (GrHandle < 0) return -1;
            graphs[GrHandle].Dispose();
            return 0;
        }

        public static int GetGraphSize(int GrHandle, out int SizeX, out int SizeY)
        {
            SizeX = SizeY = 0;
            if (GrHandle < 0) return -1;
            SizeX = graphs[GrHandle].Width;
            SizeY = graphs[GrHandle].Height;
            return 0;
        }

        public static int GetDrawScreenSize(out int XBuf, out int YBuf)
        {
            XBuf = screen.Width;
            YBuf = screen.Height;
            return 0;
        }

        /// <summary>Only the alpha is kept: the add mode draws as a normal blend at that alpha.</summary>
        public static int SetDrawBlendMode(int BlendMode, int BlendParam)
        {
            blend?.Dispose();
            blend = null;
            if (BlendMode == DX_BLENDMODE_NOBLEND) return 0;
            blend = new ImageAttributes();
            blend.SetColorMatrix(new ColorMatrix { Matrix33 = BlendParam / 255f });
            return 0;
        }

        public static int DrawGraph(int x, int y, int GrHandle, int TransFlag)
        {
            return DrawGraphF(x, y, GrHandle, TransFlag);
        }

        public static int DrawGraphF(float xf, float yf, int GrHandle, int TransFlag)
        {
            if (GrHandle < 0) return -1;
            return DrawRectGraph((int)xf, (int)yf, 0, 0, graphs[GrHandle].Width, graphs[GrHandle].Height, GrHandle, TransFlag);
        }

        public static int DrawRectGraph(int DestX, int DestY, int SrcX, int SrcY, int Width, int Height, int GraphHandle, int TransFlag)
        {
            if (GraphHandle < 0) return -1;
            // TransFlag is ignored here, so the image's own alpha is always kept, while DxLib
            // draws the image opaque when the flag is FALSE.
            graphics.DrawImage(graphs[GraphHandle], new Rectangle(DestX, DestY, Width, Height), SrcX, SrcY, Width, Height, GraphicsUnit.Pixel, blend);
            return 0;
        }

        public static uint GetColor(int Red, int Green, int Blue)
        {
            return (uint)(0xFF << 24 | Red << 16 | Green << 8 | Blue);
        }

        public static int CreateFontToHandle(string FontName, int Size, int Thick, int FontType = -1, int CharSet = -1, int EdgeSize = -1)
        {
            // Thick, FontType, CharSet and EdgeSize are ignored in this stub, while DxLib uses
            // them for the stroke thickness, rendering type, character set and edge of the font.
            fonts.Add(new Font(FontName, Size, GraphicsUnit.Pixel));
            return fonts.Count - 1;
        }

        public static int GetFontSizeToHandle(int FontHandle)
        {
            return (int)fonts[FontHandle].Size;
        }

        public static int DrawStringToHandle(int x, int y, string String, uint Color, int FontHandle)
        {
            using (var brush = new SolidBrush(System.Drawing.Color.FromArgb((int)Color)))
            {
                graphics.DrawString(String, fonts[FontHandle], brush, x, y, StringFormat.GenericTypographic);
            }
            return 0;
        }

        public static int GetDrawStringWidthToHandle(string String, int StrLen, int FontHandle)
        {
            string text = String.Substring(0, Math.Min(StrLen, String.Length));
            return (int)graphics.MeasureString(text, fonts[FontHandle], PointF.Empty, StringFormat.GenericTypographic).Width;
        }

        public static int GetHitKeyStateAll(byte[] KeyStateArray)
        {
            Array.Copy(KeyState, KeyStateArray, KeyState.Length);
            return 0;
        }

        public static int LoadSoundMem(string FileName)
        {
            try
            {
                File.OpenRead(FileName).Dispose();
            }
            catch (IOException)
            {
                return -1;
            }
            sounds.Add(FileName);
            return sounds.Count - 1;
        }

        /// <summary>There is no sound device: the sound's file name is written on standard output.</summary>
        public static int PlaySoundMem(int SoundHandle, int PlayType, int TopPositionFlag = TRUE)
        {
            if (SoundHandle < 0) return -1;
            Console.WriteLine(sounds[SoundHandle]);
            // PlayType and TopPositionFlag are ignored, and no sound ends by itself, so
            // CheckSoundMem gives 1 until StopSoundMem is called, where DxLib gives 0 once the
            // sound has finished.
            playing.Add(SoundHandle);
            return 0;
        }

        public static int CheckSoundMem(int SoundHandle)
        {
            return playing.Contains(SoundHandle) ? 1 : 0;
        }

        public static int StopSoundMem(int SoundHandle)
        {
            playing.Remove(SoundHandle);
            return 0;
        }
    }
}
