/*
 * Terrain picker screen. Awake loads the saved track index and best run from PlayerPrefs and
 * instantiates the matching terrain prefab at the origin as a preview. OnGUI keeps an index locked
 * until the best run reaches its entry in myTerrainArrNum; once unlocked, it offers a select
 * button that saves the index and loads the "Fisrt" scene. Next and prev buttons step the index
 * and swap the preview.
 */
using UnityEngine;
using System.Collections;

public class TerrainSelect : MonoBehaviour {

	public GameObject myTerrain1;
	public GameObject myTerrain2;
	public GameObject myTerrain3;
	public Quaternion originalRotation;
	/// <summary>
	/// Awake fills this in reverse, so index 0 is myTerrain3 and index 2 is myTerrain1; carTrack
	/// indexes both this list and myTerrainArrNum.
	/// </summary>
	public	ArrayList	myTerrainArr = new ArrayList ();
	public	int	carTrack = 1;
	public GameObject myT;

	/// <summary>
	/// Best run needed for each index: 0 for index 0, 20 for index 2.
	/// </summary>
	public	int[]	myTerrainArrNum = new int[] {0,10,20};
	public float	myBestRun;
	public	GUIText	myText1;
	public	GUIText	myText2;
	public AudioClip myAudio1;

	public Texture	nextBtnTexture;
	public Texture	prevBtnTexture;
	public Texture selectBtnTexture;
	public float myScale=1;
	// Use this for initialization
	void Start () {
	
	}


	void	Awake(){

		myTerrainArr.Add (myTerrain3);
		myTerrainArr.Add (myTerrain2);
		myTerrainArr.Add (myTerrain1);

		if (PlayerPrefs.GetInt ("TerrainTrack")==null) {
			PlayerPrefs.SetInt ("TerrainTrack",1);
		}

		carTrack = PlayerPrefs.GetInt("TerrainTrack");

		myT =	(GameObject) Instantiate (myTerrainArr[carTrack] as GameObject, new Vector3 (0, 0, 0), originalRotation);

		if (PlayerPrefs.GetFloat ("myBestRun")==null) {
			PlayerPrefs.SetFloat("myBestRun",0);
		}				
		myBestRun = PlayerPrefs.GetFloat ("myBestRun");

		float h = Screen.height;

		// Float division sizes the buttons against a 320-pixel height, so a 480-pixel screen gives
		// 1.5.
		myScale =  h / 320;
	}

	void OnGUI(){

		int x = Screen.width / 2;
		int y = Screen.height / 2;
	
		if (myBestRun < myTerrainArrNum [carTrack]) {
			myText1.enabled = true;
			myText2.enabled = true;

			myText2.text = "You need to Run "+myTerrainArrNum [carTrack] +" in Sigle to unlcok me";

			myText1.text = "Your best is "+myBestRun;



		} else {
			myText1.enabled = false;
			myText2.enabled = false;
			
			if (GUI.Button (new Rect (x - 75*myScale, y * 2 - 50*myScale, 150*myScale, 50*myScale), selectBtnTexture, "null")) {

				if(PlayerPrefs.GetString("isSound")=="true"){
					audio.PlayOneShot (myAudio1);
				}
				PlayerPrefs.SetInt ("TerrainTrack",carTrack);
				Application.LoadLevel ("Fisrt");
			}
		}



		// Next and prev appear only inside the list bounds, which keeps carTrack a valid index;
		// each swap destroys the old preview before making the new one.
		if (carTrack < myTerrainArr.Count-1) {
			if (GUI.Button (new Rect (Screen.width - 150*myScale, y * 2 - 50*myScale, 150*myScale, 50*myScale), nextBtnTexture, "null")) {
				carTrack ++;
				if(myT!=null){
				Destroy(myT);
				}
				myT =	(GameObject) Instantiate (myTerrainArr[carTrack] as GameObject, new Vector3 (0, 0, 0), originalRotation);
				
			}
		}
		
		
		if (carTrack > 0) {
			if (GUI.Button (new Rect (0, y * 2 - 50*myScale, 150*myScale, 50*myScale), prevBtnTexture, "null")) {
				carTrack --;
				if(myT!=null){
				Destroy(myT);
				}
				myT =	(GameObject) Instantiate (myTerrainArr[carTrack] as GameObject, new Vector3 (0, 0, 0), originalRotation);
			}
		}




	}
	// Update is called once per frame
	void Update () {
	
	}
}
