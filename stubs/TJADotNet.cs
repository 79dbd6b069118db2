// A small working replacement for TJADotNet, the .tja chart reader that no registry serves: own code
// written from its callers in this program, reading as much of the format as the chart needs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TJADotNet.Format;

namespace TJADotNet.Format
{
    public enum Notes
    {
        None,
        Don,
        Kat,
        DonBig,
        KatBig
    }
}

namespace TJADotNet
{
    public class TJADotNet
    {
        public Chart Chart { get; } = new Chart();

        /// <summary>
        /// Reads NAME:VALUE headers and each #START to #END course. A measure ends at a comma and
        /// lasts 4 beats at the BPM in force, shared evenly by its digits; the first starts at
        /// -OFFSET seconds.
        /// </summary>
        public TJADotNet(string text)
        {
            double bpm = 120, offset = 0;
            Course course = null;
            var measure = new List<string>();
            foreach (string rawLine in text.Split('\n'))
            {
                int comment = rawLine.IndexOf("//", StringComparison.Ordinal);
                string line = (comment < 0 ? rawLine : rawLine.Substring(0, comment)).Trim();
                if (course == null)
                {
                    int colon = line.IndexOf(':');
                    string value = colon < 0 ? "" : line.Substring(colon + 1).Trim();
                    if (line.StartsWith("#START"))
                    {
                        course = new Course(bpm, offset);
                        Chart.Courses.Add(course);
                    }
                    else if (line.StartsWith("TITLE:")) Chart.Info.Title = value;
                    else if (line.StartsWith("BPM:")) bpm = Number(value);
                    else if (line.StartsWith("OFFSET:")) offset = Number(value);
                }
                else if (line.StartsWith("#END"))
                {
                    course = null;
                }
                else if (line.StartsWith("#"))
                {
                    measure.Add(line);
                }
                else
                {
                    foreach (char c in line)
                    {
                        if (char.IsDigit(c)) measure.Add(c.ToString());
                        if (c != ',') continue;
                        course.AddMeasure(measure);
                        measure.Clear();
                    }
                }
            }
        }

        internal static double Number(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }
    }

    public class Chart
    {
        public Info Info { get; } = new Info();
        public List<Course> Courses { get; } = new List<Course>();
    }

    public class Info
    {
        public string Title { get; set; } = "";
    }

    public class Course
    {
        public Chips Chip { get; } = new Chips();

        double bpm;
        double scroll = 1;
        double time;

        internal Course(double bpm, double offset)
        {
            this.bpm = bpm;
            time = -offset * 1000000;
        }

        /// <summary>Adds one measure: its commands and digits in the order they stand.</summary>
        internal void AddMeasure(List<string> items)
        {
            int digits = items.Count(item => char.IsDigit(item[0]));
            bool started = false;
            foreach (string item in items)
            {
                if (item.StartsWith("#"))
                {
                    string[] command = item.Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    string argument = command.Length > 1 ? command[1].Trim() : "";
                    if (command[0] == "#BPMCHANGE") bpm = TJADotNet.Number(argument);
                    if (command[0] == "#SCROLL") scroll = TJADotNet.Number(argument);
                    continue;
                }
                if (!started) AddChip(Notes.None);
                started = true;
                int note = item[0] - '0';
                // Digits 5 to 9, which mark rolls and balloons in the .tja format, move the time
                // on here but add no chip.
                if (note >= 1 && note <= 4) AddChip((Notes)note);
                time += BeatTime() * 4 / digits;
            }
            if (!started)
            {
                AddChip(Notes.None);
                time += BeatTime() * 4;
            }
        }

        double BeatTime()
        {
            return 60000000 / bpm;
        }

        void AddChip(Notes note)
        {
            Chip.Common.Add(new Chip { Time = (long)Math.Round(time), BPM = bpm, Scroll = scroll, NoteType = note, IsNote = note != Notes.None });
        }
    }

    public class Chips
    {
        public List<Chip> Common { get; } = new List<Chip>();
    }

    public class Chip
    {
        /// <summary>Microseconds from the start of the song.</summary>
        public long Time { get; set; }
        public double BPM { get; set; }
        public double Scroll { get; set; }
        public Notes NoteType { get; set; }
        public bool IsNote { get; set; }
        public bool IsHitted { get; set; }
        public bool CanShow { get; set; }
    }
}
