/*
 * Declares two pathfinder modes: grid-based and waypoint-based.
 */
using UnityEngine;

public enum PathfinderType {
	GridBased,
	WaypointBased,
}
