/*
 * Delegate signature for a clustering routine that turns a frame's image, motion map, topology and
 * background into a list of ObjectCluster, capped by maxClusters.
 */
using System.Collections.Generic;
using Gardalor.Analysis;
using Gardalor;
using Gardalor.Analysis.Clustering;

public delegate List<ObjectCluster> ClusterizeHandler(int objix, ImageData image, MotionMap clsObjectMap,  FrameTopology topology,  int maxClusters, Gardalor.Analysis.BackgroundImage backgroundImage);
