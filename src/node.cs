/*
 * Plain data: a position with neighbour index and distance arrays that nothing keeps the same
 * length.
 */
using System;
using UnityEngine;

[Serializable]
public class node
{
	public Vector3 position;
	public int[] neighbors;
	public float[] distanceToNeighbors;
}
