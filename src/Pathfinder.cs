using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Pathfinder : MonoBehaviour {
	public PathfinderType type = PathfinderType.GridBased;
	public int width = 10;
	public int depth = 10;
	public float tileSize = 1;
	public Transform[] waypoints;
	public int wallLayers = 1;

	List<Vector3> nodes = new List<Vector3>();
	List<List<int>> links = new List<List<int>>();

	// Use this for initialization
	void Start () {
		ResetMap();
	}

	// Links two nodes when no wall lies between them: a tile to its four neighbours, a waypoint to any other.
	public void ResetMap () {
		nodes.Clear();
		links.Clear();
		if (type == PathfinderType.GridBased) {
			for (int x = 0; x < width; x++) {
				for (int z = 0; z < depth; z++) {
					nodes.Add(transform.position + new Vector3(x, 0, z) * tileSize);
				}
			}
		} else {
			foreach (Transform point in waypoints) {
				nodes.Add(point.position);
			}
		}
		foreach (Vector3 node in nodes) {
			links.Add(new List<int>());
		}
		// Each pair is tested once and linked both ways.
		for (int i = 0; i < nodes.Count; i++) {
			for (int j = i + 1; j < nodes.Count; j++) {
				bool near = type == PathfinderType.WaypointBased || Vector3.Distance(nodes[i], nodes[j]) < tileSize * 1.1f;
				if (near && !Physics.Linecast(nodes[i], nodes[j], wallLayers)) {
					links[i].Add(j);
					links[j].Add(i);
				}
			}
		}
	}

	// A* between the nodes nearest start and end: the nodes after the first, or none when no route joins them.
	public Vector3[] FindPath (Vector3 start, Vector3 end) {
		int from = Nearest(start), to = Nearest(end);
		Dictionary<int, float> cost = new Dictionary<int, float> { { from, 0 } };
		Dictionary<int, int> cameFrom = new Dictionary<int, int>();
		List<int> open = new List<int> { from };
		while (open.Count > 0) {
			int current = open.OrderBy(n => cost[n] + Vector3.Distance(nodes[n], nodes[to])).First();
			if (current == to) {
				List<Vector3> path = new List<Vector3>();
				for (; current != from; current = cameFrom[current]) {
					path.Insert(0, nodes[current]);
				}
				return path.ToArray();
			}
			open.Remove(current);
			foreach (int n in links[current]) {
				float c = cost[current] + Vector3.Distance(nodes[current], nodes[n]);
				if (!cost.ContainsKey(n) || c < cost[n]) {
					cost[n] = c;
					cameFrom[n] = current;
					if (!open.Contains(n)) {
						open.Add(n);
					}
				}
			}
		}
		return new Vector3[0];
	}

	int Nearest (Vector3 point) {
		return Enumerable.Range(0, nodes.Count).OrderBy(i => Vector3.Distance(nodes[i], point)).First();
	}
}
