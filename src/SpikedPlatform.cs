/*
 * When the platform starts, spawns one Spike copy as a child for each serialized PseudoObject
 * entry. Each copy gets that entry's local position, rotation and scale and is kept in SpikeList.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class SpikedPlatform : MonoBehaviour {
	public int Amount;
	public bool Padded;
	public Vector4 Padding;

	public GameObject Spike;

	[SerializeField]
	private PseudoObject[] pseudoSpikeList;
	public List<GameObject> SpikeList;

	void Start(){
		foreach(PseudoObject ps in pseudoSpikeList){
			GameObject g = Instantiate(Spike, transform);
			g.transform.localPosition = ps.position;
			g.transform.localRotation = ps.rotation;
			g.transform.localScale = ps.scale;
			SpikeList.Add(g);
		}
	}
}
