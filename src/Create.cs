using UnityEngine;


public class Create : MonoBehaviour {
	public GameObject line; // имя префаба, из которого новые клоны создаем
	// Use this for initialization
	void Start () {
		float x = transform.position.x;
		float y = transform.position.y;
		
		// Spawns an 18-row by 12-column grid with 224 units of spacing. Each row starts at x = 0,
		// and y starts at this object's y.
		for (int j = 0; j < 18; j++) {
						x = 0;
						for (int i = 0; i < 12; i++) {
								GameObject go = Instantiate (line, new Vector3 (x, y, 0f), Quaternion.identity) as GameObject;
								go.name = "line-" + i;
								x += 224f;
						}
						y += 224f;
				}
				 
			
		
	}
}
