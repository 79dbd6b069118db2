using Amaoto;
using DxLibDLL;
using System.Drawing;
using System.IO;
using System.Text;
using TJA;

namespace Taiko.Bamen
{
    class Bamen_Enso : Taiko_BamenBase
    {
        /// <summary>
        /// There are 1039 frames, which fills the 0 to 1038 range of the Counter. The frames are
        /// loaded in Hajimari.
        /// </summary>
        public static Texture[] CharaFrames = new Texture[1039];
        public static Counter CharaCounter = new Counter(0, 1038, 5000, true);

        int count = 0;

        int don = DX.LoadSoundMem("Sound\\Don.ogg");
        int ka = DX.LoadSoundMem("Sound\\Ka.ogg");

        /// <summary>
        /// The chart is read as Shift_JIS, the usual TJA encoding. The file is read when the screen
        /// object is created.
        /// </summary>
        TJADotNet.TJADotNet TJA = new TJADotNet.TJADotNet(File.ReadAllText("Songs\\憎悪と醜悪の花束.tja", Encoding.GetEncoding("Shift_JIS")));
        /// <summary>
        /// Starts at -3000, which gives the player three seconds before the song starts at zero.
        /// </summary>
        Counter MainTimer = new Counter(0 - 3000, int.MaxValue, 1000);

        //表示位置
        int JudgeX;

        public static int Font = DX.CreateFontToHandle("FOT-大江戸勘亭流 Std E", 50, 1, 3, 1, 4);
        Texture txNotes = new Texture("Notes.png");
        Sound Song = new Sound("Songs\\憎悪と醜悪の花束.ogg");
        bool songStarted = false;
        Input input = new Input();
        TJA.Back back = new TJA.Back();

        public static Taiko_BamenBase Sakusei()
        {
            return new Bamen_Enso();
        }

        public override void Hajimari()
        {
            CharaCounter.Start();
            // Loads every mascot frame synchronously on entry, so the first frame of play is
            // delayed until all the frames are read.
            for (int i = 0; i < CharaFrames.Length; i++)
            {
                CharaFrames[i] = new Texture("Texture\\Enso\\Chara\\Normal\\" + i.ToString() + ".png");
            }
        }

        public override void Koushin()
        {
            CharaCounter.Tick();

            input.Update();
            // These are DxLib key codes: 32 and 37 play ka, and 33 and 36 play don.
            // IsPushedKey fires only on the frame a key goes down, so holding a key plays the
            // sound just once.
            if (input.IsPushedKey(32) || input.IsPushedKey(37))
            {
                DX.PlaySoundMem(ka, DX.DX_PLAYTYPE_BACK);
            }
            if (input.IsPushedKey(33) || input.IsPushedKey(36))
            {
                DX.PlaySoundMem(don, DX.DX_PLAYTYPE_BACK);
            }

            MainTimer.Tick();

            if (MainTimer.State == TimerState.Ready)
            {
                MainTimer.Start();
            }
            // The song starts once, when the timer crosses zero, so chart time 0 lines up with the
            // start of the song; it does not start again when it ends.
            if (!Song.IsPlaying && !songStarted && MainTimer.Value >= 0)
            {
                Song.Play(true);
                songStarted = true;
            }
            if (!Song.IsPlaying)
            {
                Song.Stop();
            }

        }

        public override void Byoga()
        {
            // Draw order sets the layers: the scrolling background, then the lane base, the
            // mascot, the judge circle, the notes, the drum and lower background, and the title on
            // top.
            DX.SetDrawMode(DX.DX_DRAWMODE_BILINEAR);
            back.BackGBUP();
            back.Line();

            CharaFrames[CharaCounter.Value].Draw(-50, -50);

            JudgeX = 520;
            txNotes.BlendMode = BlendMode.Add;

            txNotes.Draw(JudgeX, 290, new Rectangle(0, 0, 195, 195));
            txNotes.BlendMode = BlendMode.Normal;

            // Course 3 is the course that is drawn. The loop runs from the last chip to the first,
            // so earlier notes are drawn on top.
            for (int i = this.TJA.Chart.Courses[3].Chip.Common.Count - 1; i >= 0; i--)
            {
                var nowChip = this.TJA.Chart.Courses[3].Chip.Common[i];
                // Milliseconds until the chip's time, using the chip time divided by 1000 and the
                // timer value.
                double t = (nowChip.Time / 1000.0) - MainTimer.Value;
                // Distance is milliseconds times BPM times scroll times 2 / 502.8594 times 1.5. For
                // example, 1 ms at 120 BPM and scroll 1 gives about 0.716 px past JudgeX.
                int noteX = JudgeX + (int)(t * nowChip.BPM * nowChip.Scroll * 2 / 502.8594 * 1.5);
                // Notes left of the judge line are hidden. Visibility is worked out again every
                // frame, so nothing stays hidden for good.
                if (noteX < JudgeX && nowChip.IsNote)
                {
                    nowChip.IsHitted = true;
                    nowChip.CanShow = false;
                }
                else
                {
                    nowChip.IsHitted = false;
                    nowChip.CanShow = true;
                }
                if (nowChip.CanShow)
                {
                    if (nowChip.NoteType == TJADotNet.Format.Notes.Don)
                    {
                        txNotes.Draw(noteX, 290, new Rectangle(195, 0, 195, 195));
                    }
                    if (nowChip.NoteType == TJADotNet.Format.Notes.Kat)
                    {
                        txNotes.Draw(noteX, 290, new Rectangle(390, 0, 195, 195));
                    }
                    if (nowChip.NoteType == TJADotNet.Format.Notes.DonBig)
                    {
                        txNotes.Draw(noteX, 290, new Rectangle(585, 0, 195, 195));
                    }
                    if (nowChip.NoteType == TJADotNet.Format.Notes.KatBig)
                    {
                        txNotes.Draw(noteX, 290, new Rectangle(780, 0, 195, 195));
                    }
                }
            }

            back.BackGB();

            // Right-aligned title with a 20 px margin. The width uses the character count as its
            // length.
            DX.DrawStringToHandle(1920 - DX.GetDrawStringWidthToHandle(this.TJA.Chart.Info.Title, this.TJA.Chart.Info.Title.Length, Font) - 20, 20, this.TJA.Chart.Info.Title, DX.GetColor(255, 255, 255), Font);
        }

        public override void Owari()
        {

        }
    }
}
