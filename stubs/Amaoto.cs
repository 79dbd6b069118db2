// A small working replacement for Amaoto, the helper library over DxLib that no registry serves:
// own code written from its callers in this program, on the DxLib stand-in, with only the members
// that they call.
using System.Drawing;
using DxLibDLL;

namespace Amaoto
{
    public enum TimerState
    {
        Ready,
        Started
    }

    /// <summary>
    /// Counts from begin to end, one step for each whole interval (in microseconds) passed.
    /// A looping counter goes back to begin after end; one that doesn't stays at end.
    /// </summary>
    public class Counter
    {
        readonly long begin;
        readonly long end;
        readonly long interval;
        readonly bool isLoop;
        long lastTime;

        public long Value { get; private set; }
        public TimerState State { get; private set; } = TimerState.Ready;

        public Counter(long begin, long end, long interval, bool isLoop = false)
        {
            this.begin = begin;
            this.end = end;
            this.interval = interval;
            this.isLoop = isLoop;
            Value = begin;
        }

        public void Start()
        {
            Value = begin;
            lastTime = DX.GetNowHiPerformanceCount();
            State = TimerState.Started;
        }

        public void Tick()
        {
            if (State != TimerState.Started) return;
            long steps = (DX.GetNowHiPerformanceCount() - lastTime) / interval;
            lastTime += steps * interval;
            if (isLoop)
            {
                Value = begin + (Value - begin + steps) % (end - begin + 1);
            }
            else
            {
                Value = steps < end - Value ? Value + steps : end;
            }
        }
    }

    public enum BlendMode
    {
        Normal,
        Add
    }

    public class Texture
    {
        readonly int handle;

        public BlendMode BlendMode { get; set; } = BlendMode.Normal;

        public Texture(string fileName)
        {
            handle = DX.LoadGraph(fileName);
        }

        public void Draw(int x, int y)
        {
            DX.GetGraphSize(handle, out int width, out int height);
            Draw(x, y, new Rectangle(0, 0, width, height));
        }

        public void Dispose()
        {
            DX.DeleteGraph(handle);
        }

        public void Draw(int x, int y, Rectangle rectangle)
        {
            if (BlendMode == BlendMode.Add) DX.SetDrawBlendMode(DX.DX_BLENDMODE_ADD, 255);
            DX.DrawRectGraph(x, y, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, handle, DX.TRUE);
            DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);
        }
    }

    public class Sound
    {
        readonly int handle;

        public bool IsPlaying => DX.CheckSoundMem(handle) == 1;

        public Sound(string fileName)
        {
            handle = DX.LoadSoundMem(fileName);
        }

        public void Play(bool playFromBegin)
        {
            DX.PlaySoundMem(handle, DX.DX_PLAYTYPE_BACK, playFromBegin ? DX.TRUE : 0);
        }

        public void Stop()
        {
            DX.StopSoundMem(handle);
        }
    }

    /// <summary>Reads all key states once a frame; a key is pushed on the frame it goes down.</summary>
    public class Input
    {
        byte[] now = new byte[256];
        byte[] before = new byte[256];

        public void Update()
        {
            (before, now) = (now, before);
            DX.GetHitKeyStateAll(now);
        }

        public bool IsPushedKey(int key)
        {
            return now[key] != 0 && before[key] == 0;
        }
    }
}
