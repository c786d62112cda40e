using UnityEngine;

public class GridPlayer : JSPath {
	public bool isWalking;
	public float speed = 3;

	// Answers CallJSPath's message with a route from the Pathfinder.
	void FindJSPath (Vector3[] points) {
		GetJSPath(_Globals.pathFinder.FindPath(points[0], points[1]));
	}

	// Update is called once per frame
	void Update () {
		if (Index < Path.Length) {
			transform.position = Vector3.MoveTowards(transform.position, Path[Index], speed * Time.deltaTime);
			if (transform.position == Path[Index]) {
				Index++;
			}
		}
		isWalking = Index < Path.Length;
	}
}
