using UnityEngine;

public class TerrainOptimizer : MonoBehaviour {
	
	public GameObject Terrain;
	
	
	// Use this for initialization
	void Start () {
		// Turns the assigned terrain on when the scene starts.
		Terrain.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
		
	
}
