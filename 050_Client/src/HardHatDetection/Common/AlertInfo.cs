using System;
using System.Collections.Generic;
using System.Drawing;
using CommonTools.Algorithms.Tracking;

namespace HardHatDetection.Common
{
    /// <summary>
    /// One alert of the detector: where (a line crossed or a zone entered) and what raises it: a worker
    /// without a hard hat, without a safety vest, or in clothes of none of the workwear colours.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class AlertInfo
    {
        public AlertInfo(bool checkHardHat, bool checkSafetyVest, bool checkClothesColor, List<Color> workwearColors, AlertZone alertZone)
        {
            CheckHardHat = checkHardHat;
            CheckSafetyVest = checkSafetyVest;
            CheckClothesColor = checkClothesColor;
            WorkwearColors = workwearColors;
            AlertZone = alertZone;
        }

        public bool CheckHardHat { get; }

        public bool CheckSafetyVest { get; }

        public bool CheckClothesColor { get; }

        public List<Color> WorkwearColors { get; }

        public AlertZone AlertZone { get; }
    }
}
