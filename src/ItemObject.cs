/*
 * A component whose Awake does nothing, so it carries no behaviour of its own.
 */
using UnityEngine;
using Zombie3D;

public class ItemObject : MonoBehaviour
{
	public void Awake(){

	}
}
