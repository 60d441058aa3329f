using System.Collections.Generic;
using Gardalor.Analysis;
using Gardalor;
using Gardalor.Analysis.Clustering;

/// <summary>
/// maxClusters caps how many clusters one call returns.
/// </summary>
public delegate List<_SK5bWqtpIe1vSzLKR8Pz6I5MArP> ClusterizeHandler(int objix, ImageData image, MotionMap clsObjectMap,  _yIGDOnaXfq7KBK6R6gRFj4uI8ex topology,  int maxClusters, Gardalor.Analysis.BackgroundImage backgroundImage);
