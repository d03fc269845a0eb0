// Stand-in for the instrument's CodeTimer service: speed markers, recorded in order while enabled.
using System.Collections.Generic;

namespace CodeTimer
{
    public class Timer
    {
        public bool SpeedMarkerEnable { get; set; }

        public List<string> Marks { get; } = new List<string>();

        public void Mark(string text)
        {
            lock (Marks)
            {
                Marks.Add(text);
            }
        }
    }
}
