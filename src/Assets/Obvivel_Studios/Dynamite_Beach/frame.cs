/*
 * A plain holder of a name, a 2D position and a 2D size.
 */
using UnityEngine;

public class frame
{
	public string Name;
	public Vector2 _position;
	public Vector2 _size;
}
