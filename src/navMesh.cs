/*
 * Holds a graph of nodes, each with neighbour indices and distances, and finds routes through it
 * with A* search using a Manhattan-distance heuristic. findPath snaps both ends to their nearest
 * nodes and keeps per-search state in a fresh nodeChange list, so the shared nodes are left
 * unchanged. The random-path helpers choose a target and call findPath. newQueue hands out queue
 * numbers, and LateUpdate releases one of them per frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class navMesh : MonoBehaviour
{
	public List<node> nodes;
	public List<nodeChange> nodeChanges;
	public int maxQueueSize;
	public int queueSize;
	public int activeQueue;
	public navMesh()
	{
		nodes = new List<node>();
		nodeChanges = new List<nodeChange>();
	}

	/// <summary>
	/// maxQueueSize records the peak before the decrement. For example, queueSize 3 and activeQueue
	/// 0 become 2 and 1. Once the queue empties, both counters reset.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (queueSize > maxQueueSize)
		{
			maxQueueSize = queueSize;
		}
		if (queueSize > 0)
		{
			activeQueue++;
			queueSize--;
		}
		else
		{
			activeQueue = 0;
			queueSize = 0;
		}
	}

	/// <summary>
	/// The result counts slots still waiting plus slots already released in this run. With
	/// activeQueue 2, queueSize goes from 1 to 2 and the method returns 4.
	/// </summary>
	public virtual int newQueue()
	{
		queueSize++;
		return queueSize + activeQueue;
	}

	/// <summary>
	/// This is a linear scan. Because the comparison is strict, ties go to the lower index, and an
	/// empty list returns 0.
	/// </summary>
	public virtual int getClosestNode(Vector3 position)
	{
		float closestDistance = float.PositiveInfinity;
		float dist = default(float);
		int nodeIndex = default(int);
		for (int i = 0; i < nodes.Count; i++)
		{
			dist = Vector3.Distance(position, nodes[i].position);
			if (dist < closestDistance)
			{
				closestDistance = dist;
				nodeIndex = i;
			}
		}
		return nodeIndex;
	}

	/// <summary>
	/// For example, (0,0,0) to (1,2,-3) gives 1+2+3 = 6.
	/// </summary>
	public virtual float heuristic(Vector3 startPos, Vector3 endPos)
	{
		float dx = Mathf.Abs(startPos.x - endPos.x);
		float dy = Mathf.Abs(startPos.y - endPos.y);
		float dz = Mathf.Abs(startPos.z - endPos.z);
		return dx + dy + dz;
	}

	public virtual List<Vector3> findPath(Vector3 startPosition, Vector3 endPosition)
	{
		List<nodeChange> changedNodes = new List<nodeChange>();
		for (int i = 0; i < nodes.Count; i++)
		{
			changedNodes.Add(new nodeChange());
		}
		int startNode = getClosestNode(startPosition);
		int endNode = getClosestNode(endPosition);
		List<int> queue = new List<int>();
		int bestIndex = 0;
		int u = default(int);
		List<Vector3> path = new List<Vector3>();
		float newCost = default(float);
		bool addToQueue = default(bool);
		queue.Add(startNode);
		while (queue.Count > 0)
		{
			bestIndex = 0;
			for (int j = 0; j < queue.Count; j++)
			{
				// The node with the lowest f is picked by linear scan, and ties keep the earlier
				// queued entry.
				if (changedNodes[queue[j]].f < changedNodes[queue[bestIndex]].f)
				{
					bestIndex = j;
				}
			}
			u = queue[bestIndex];
			if (u == endNode)
			{
				// The walk follows parent links back and stops at the first node whose parent is
				// -1 without adding it, so an empty walk returns null.
				while (changedNodes[u].parent != -1)
				{
					path.Add(nodes[u].position);
					u = changedNodes[u].parent;
				}
				if (path.Count > 0)
				{
					path.Reverse();
					return path;
				}
				return null;
			}
			queue.Remove(u);
			changedNodes[u].closed = true;
			for (int h = 0; h < nodes[u].neighbors.Length; h++)
			{
				if (changedNodes[nodes[u].neighbors[h]].closed)
				{
					continue;
				}
				newCost = changedNodes[u].g + nodes[u].distanceToNeighbors[h];
				addToQueue = false;
				if (!(queue.Contains(nodes[u].neighbors[h])))
				{
					addToQueue = true;
					// h is computed only once, when the neighbour first enters the queue.
					changedNodes[nodes[u].neighbors[h]].h = heuristic(nodes[nodes[u].neighbors[h]].position, nodes[endNode].position);
					queue.Add(nodes[u].neighbors[h]);
				}
				else
				{
					if (newCost < changedNodes[nodes[u].neighbors[h]].g)
					{
						addToQueue = true;
					}
				}
				// A neighbour is re-parented only when newly queued or reached more cheaply.
				if (addToQueue)
				{
					changedNodes[nodes[u].neighbors[h]].parent = u;
					changedNodes[nodes[u].neighbors[h]].g = newCost;
					changedNodes[nodes[u].neighbors[h]].f = newCost + changedNodes[nodes[u].neighbors[h]].h;
				}
			}
		}
		// The queue emptied without reaching endNode.
		return null;
	}

	public virtual List<Vector3> findRandomPath(Vector3 startPosition)
	{
		// The integer Range excludes its maximum, so the index stays below nodes.Count.
		return findPath(startPosition, nodes[UnityEngine.Random.Range(0, nodes.Count)].position);
	}

	public virtual List<Vector3> findRandomPathOfDistance(Vector3 startPosition, float minDistance, float maxDistance)
	{
		int dx = 0;
		int dz = 0;
		if (!(UnityEngine.Random.value >= 0.5f))
		{
			dx = 1;
		}
		else
		{
			dx = -1;
		}
		if (!(UnityEngine.Random.value >= 0.5f))
		{
			dz = 1;
		}
		else
		{
			dz = -1;
		}
		// x and z each get a random magnitude with a random sign, while y is unchanged. findPath
		// then snaps this point to its nearest node.
		Vector3 endPosition = startPosition + new Vector3(dx * UnityEngine.Random.Range(minDistance, maxDistance), 0, dz * UnityEngine.Random.Range(minDistance, maxDistance));
		return findPath(startPosition, endPosition);
	}

	public virtual void drawPath(List<Vector3> path, Color color)
	{
		// A path of n points draws n-1 segments.
		for (int i = 0; i < path.Count - 1; i++)
		{
			Vector3 u = path[i];
			Vector3 v = path[i + 1];
			Debug.DrawLine(u, v, color);
		}
	}
}
