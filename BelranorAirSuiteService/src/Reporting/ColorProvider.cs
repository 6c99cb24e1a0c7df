/*
 * Hands out colors from a fixed queue of eight and takes them back for reuse; once the queue is
 * empty, every request gets the fallback color.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.Service.Reporting
{
    public class ColorProvider : IColorProvider
    {
        private readonly Queue<string> _colors;
        private string _lastColor = "#276a7c";

        public ColorProvider()
        {
            var colors = new List<string>
            {
                "#4f81bd",
                "#c0504d",
                "#9bbb59",
                "#8064a2",
                "#772c2a",
                "#f79646",
                "#cbc923",
                "#276a7c"
            };
            _colors = new Queue<string>(colors);
        }

        public string GetColor()
        {
            return _colors.Any() ? _colors.Dequeue() : _lastColor;
        }

        public void ReturnColor(string color)
        {
            // The fallback color is never queued again, and other returned colors are enqueued
            // even if already present.
            if (color == _lastColor) return;

            _colors.Enqueue(color);
        }
    }
}
