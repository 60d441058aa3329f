/*
 * Event arguments carrying one recognition decision together with the time stamp supplied by the
 * raiser.
 */
using System;

namespace Recar2.Core {
    public class RecognizedEventArgsVS : EventArgs {
        public DateTime TimeStamp { get; }
        public Algorithms.Decision Decision { get; }
        public RecognizedEventArgsVS(Algorithms.Decision decision, DateTime timeStamp) {
            Decision = decision;
            TimeStamp = timeStamp;
        }
    }
}
