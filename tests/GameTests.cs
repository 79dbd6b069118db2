using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using DxLibDLL;
using Taiko;
using Taiko.Bamen;
using Xunit;

namespace TJA.Tests
{
    /// <summary>
    /// Runs the screens as Taiko_GameMain's loop does, on the DxLib stand-in with no window. Keys
    /// are set through the stand-in's key state, and the sounds played are read from standard
    /// output.
    /// </summary>
    public class GameTests
    {
        static Taiko_BamenControl Control => Taiko_BamenControl.Instance;
        /// <summary>
        /// xUnit builds a new instance for each test, so Sounds holds only the lines written by
        /// PlaySoundMem during this test.
        /// </summary>
        readonly StringWriter output = new StringWriter();

        public GameTests()
        {
            Console.SetOut(output);
        }

        /// <summary>
        /// Reads a private instance field by name; a wrong name makes GetField return null, and
        /// GetValue then throws NullReferenceException.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        static Taiko_BamenBase Screen => Field<Taiko_BamenBase>(Control, "nowBamen");

        static void Frame()
        {
            Taiko_Nyuryoku.Instance.Taiko_Koushin();
            Control.Koushin();
            Control.Byoga();
        }

        /// <summary>The screen stays for its frames 0 to frame - 1 and changes on that frame.</summary>
        static void AssertHandsOver<TFrom, TTo>(string name, int frame)
        {
            // With frame 500 the loop runs calls 0 to 499, the screen must still be TFrom, and the
            // 501st call must leave TTo.
            Control.ChangeBamen(name);
            for (int i = 0; i < frame; i++) Frame();
            Assert.IsType<TFrom>(Screen);
            Frame();
            Assert.IsType<TTo>(Screen);
        }

        /// <summary>Holds the key down for one frame, then lets it go for one.</summary>
        static void Press(int key)
        {
            DX.KeyState[key] = 1;
            Frame();
            DX.KeyState[key] = 0;
            Frame();
        }

        string[] Sounds => output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

        [Fact]
        public void BootScreenHandsOverToSongSelectOnItsFrame500()
        {
            Assert.IsType<Bamen_Loading>(Field<Taiko_BamenBase>(new Taiko_BamenControl(), "nowBamen"));
            AssertHandsOver<Bamen_Loading, Bamen_SongSelect>("Loading", 500);
        }

        [Fact]
        public void EnterOnSongSelectPlaysDonAndLoadsTheSong()
        {
            Control.ChangeBamen("SongSelect");
            for (var start = DateTime.Now; DateTime.Now - start < TimeSpan.FromSeconds(1.3); Thread.Sleep(5)) Frame();
            // The don key plays a handle loaded once: a press loads no new one.
            Press(33);
            int handle = DX.LoadSoundMem("Sound\\Ka.ogg");
            Press(33);
            Assert.Equal(handle + 1, DX.LoadSoundMem("Sound\\Ka.ogg"));
            Press(28);
            // The two presses of 33 and the press of Enter give the three lines.
            Assert.Equal(Enumerable.Repeat("Sound\\Don.ogg", 3), Sounds);
            Assert.IsType<Bamen_SongLoading>(Screen);
        }

        [Fact]
        public void SongLoadingHandsOverToThePlayScreenOnItsFrame300()
        {
            AssertHandsOver<Bamen_SongLoading, Bamen_Enso>("SongLoading", 300);
        }

        [Fact]
        public void PlayScreenScrollsTheOniNotesStartsTheSongAndPlaysTheDrum()
        {
            Control.ChangeBamen("Enso");
            // The fourth course in chart order, with only the chips that are notes.
            var chips = Field<TJADotNet.TJADotNet>(Screen, "TJA").Chart.Courses[3].Chip.Common.Where(chip => chip.IsNote).ToList();
            var start = DateTime.Now;
            while (!Sounds.Contains("Songs\\憎悪と醜悪の花束.ogg"))
            {
                Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(10), "the song never started");
                Frame();
                Thread.Sleep(10);
            }
            Assert.True(DateTime.Now - start > TimeSpan.FromSeconds(2.9), "the song started before the lead-in ended");

            Thread.Sleep(20);
            Frame();
            Assert.False(chips.First().CanShow);
            Assert.True(chips.First().IsHitted);
            Assert.True(chips.Last().CanShow);
            Assert.Contains(TJADotNet.Format.Notes.KatBig, chips.Select(chip => chip.NoteType));

            var drum = new Dictionary<int, string> { { 33, "Sound\\Don.ogg" }, { 36, "Sound\\Don.ogg" }, { 32, "Sound\\Ka.ogg" }, { 37, "Sound\\Ka.ogg" } };
            foreach (var key in drum)
            {
                Press(key.Key);
                Assert.Equal(key.Value, Sounds.Last());
            }
            // The song's line plus one line for each of the four drum presses.
            Assert.Equal(5, Sounds.Length);
        }

        [Fact]
        public void EnterOnTheResultScreenReturnsToSongSelect()
        {
            Control.ChangeBamen("Result");
            Frame();
            Press(28);
            Assert.IsType<Bamen_SongSelect>(Screen);
        }

        [Fact]
        public void KeyCountsStartAtOneOnTheFrameAKeyGoesDownAndResetOnRelease()
        {
            var keys = Taiko_Nyuryoku.Instance;
            DX.KeyState[32] = 1;
            keys.Taiko_Koushin();
            // The count is 1 on the first update that sees the key down, 2 on the next, and 0
            // after the update that sees it up.
            Assert.Equal(1, keys.Taiko_GetCount(32));
            keys.Taiko_Koushin();
            Assert.Equal(2, keys.Taiko_GetCount(32));
            DX.KeyState[32] = 0;
            keys.Taiko_Koushin();
            Assert.Equal(0, keys.Taiko_GetCount(32));
        }

        [Fact]
        public void ChangingToAnUnknownScreenThrows()
        {
            Assert.Throws<KeyNotFoundException>(() => Control.ChangeBamen("Nowhere"));
        }
    }
}
