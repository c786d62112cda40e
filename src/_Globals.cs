/*
 * Start copies the inspector-assigned Pathfinder and Master into static fields for global access.
 */
using UnityEngine;

public class _Globals : MonoBehaviour {

    public static Pathfinder pathFinder;
    public Pathfinder _pathFinder;

    public static Master Mast;
    public Master _Master;

	// Use this for initialization
	void Start () {
        pathFinder = _pathFinder;
        Mast = _Master;
	}
}
