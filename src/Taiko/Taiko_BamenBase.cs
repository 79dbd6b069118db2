/*
 * The contract the scene controller drives: start, per-frame update, per-frame draw, and end.
 */
namespace Taiko
{
    abstract class Taiko_BamenBase
    {
        public abstract void Hajimari();
        public abstract void Koushin();
        public abstract void Byoga();
        public abstract void Owari();
    }
}
