/*
 * Internal generic record tagging an object with a Guid id, a timestamp and a channel Guid.
 */
using System;



using Gardalor.Analysis.Clustering;

namespace Gardalor.Analysis.SearchStructures
{
    internal struct ObjectWithTime<T>
    {
        public T Obj;		
	    public Guid Id;
	    public DateTime TimeStamp;
        public Guid ChannelId;
    }
}
