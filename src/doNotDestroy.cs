using UnityEngine;

public class doNotDestroy : MonoBehaviour {

	// For No Destroy
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void	Awake(){
		// Keeps this object alive across scene loads. A copy placed in a scene that is loaded
		// again would create a duplicate.
		DontDestroyOnLoad(this.transform.gameObject);
	}
}
