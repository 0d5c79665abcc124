/*
 * Puts the sibling TrailRenderer on a configurable sorting layer and order once, at Start.
 */
using UnityEngine;

public class TrailLayer : MonoBehaviour {
	
	TrailRenderer myTrail;
	
	public string LayerName = "Gameplay";
	public int LayerOrder = 20;
	
	void Start () {
		myTrail = GetComponent<TrailRenderer>();
		myTrail.sortingLayerName = LayerName;
		myTrail.sortingOrder = LayerOrder;
	}
}
