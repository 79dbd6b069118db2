/*
 * Holds the single current scene, builds scenes by name from a map of factory methods, and
 * forwards each frame's update and draw to it. The static constructor creates the shared Instance,
 * which starts on the loading scene.
 */
using System;
using System.Collections.Generic;
using Taiko.Bamen;

namespace Taiko
{
    internal class Taiko_BamenControl
    {
        public static Taiko_BamenControl Instance { get; private set; }

        Dictionary<string, Func<Taiko_BamenBase>> BamenMap = new Dictionary<string, Func<Taiko_BamenBase>>
        {
            {"Loading", Bamen_Loading.Sakusei },
            {"SongSelect", Bamen_SongSelect.Sakusei },
            {"Enso", Bamen_Enso.Sakusei },
            {"SongLoading", Bamen_SongLoading.Sakusei },
            {"Result", Bamen_Result.Sakusei }
        };
        Taiko_BamenBase nowBamen;

        public int ChangeBamen(string name)
        {
            // The old scene ends before the new one is built. An unknown name throws from the
            // dictionary after Owari has already run.
            nowBamen.Owari();
            nowBamen = BamenMap[name]();
            nowBamen.Hajimari();
            return 0;
        }

        static Taiko_BamenControl()
        {
            Instance = new Taiko_BamenControl();
        }

        public void Koushin()
        {
            nowBamen.Koushin();
        }

        public void Byoga()
        {
            nowBamen.Byoga();
        }

        public Taiko_BamenControl()
        {
            nowBamen = new Bamen_Loading();
            nowBamen.Hajimari();
        }
    }


}
