/*
 * A find-objects command that carries a set of colors instead of a pixel block, so the base gets
 * zero sizes and a null block. The colors are stored as ARGB integers, and Colors rebuilds Color
 * values from them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Gardalor.Commands.CommandAttributes;

namespace CommonTools.Indexing
{
    [Serializable]
    [NeedVideoAnalyticsServer]
    [GardalorSerializable]
    public class FindObjectByColorCommand : FindObjectsCommand
    {
        private readonly int[] _colors;

        /// <summary>
        /// Each read builds a new list, so changing the returned collection leaves the command
        /// unchanged.
        /// </summary>
        public ICollection<Color> Colors => GetColors();

        public FindObjectByColorCommand(Gardalor.Analysis.PossibleClasses objectType, ICollection<Color> colors)
            : base(objectType, 0, 0, null, 0)
        {
            // Copies the colors in enumeration order; a null collection throws when Count is read.
            _colors = new int[colors.Count];
            var i = 0;
            foreach (var color in colors)
            {
                _colors[i] = color.ToArgb();
                ++i;
            }
        }

        private List<Color> GetColors()
        {
            var list = new List<Color>(_colors.Length);

            foreach (var clr in _colors)
            {
                var color = Color.FromArgb(clr);
                list.Add(color);
            }

            return list;
        }
    }
}
