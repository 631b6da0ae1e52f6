/*
 * Car picker screen that previews a half-scale car beside a cube and slides between choices. Awake
 * reads totalRun and the saved carTrack from PlayerPrefs and spawns the first pair, and myArrList
 * tracks every spawned object. myTweenVar is the mode: 0 shows the GUI, 1 slides left and 2 slides
 * right. A next or prev press spawns the new pair ten units off to one side and sets the mode.
 * Update then moves all tracked objects until the old pair passes the far edge and is destroyed,
 * which returns the mode to 0. Selecting an unlocked car saves carTrack and loads "Fisrt".
 */
using UnityEngine;
using System.Collections;

public class carSelect : MonoBehaviour {

	public GameObject	myCube;
	public GameObject myCar1;
	public GameObject myCar2;
	public Texture mycar1Texture1;
	public Texture mycar1Texture2;
	public Texture mycar1Texture3;
	public Texture mycar1Texture4;
	public Texture mycar2Texture1;
	public Texture mycar2Texture2;
	public Texture mycar2Texture3;
	public Texture mycar2Texture4;
	public Texture mycar2Texture5;
	public Texture mycar2Texture6;
	public Texture mycar2Texture7;
	public Texture mycar2Texture8;

	public	ArrayList	myArrList = new ArrayList();
	/// <summary>
	/// Twelve prefab slots: indexes 0 to 3 use myCar1 and 4 to 11 use myCar2; myTextureArr,
	/// mySelectArr and myHandlingArr line up with it index for index.
	/// </summary>
	public	ArrayList	myCarArr = new ArrayList();
	public	ArrayList	myTextureArr = new ArrayList();
	
	public GUIText	myText;
	public GUIText	myText1;
	public GUIText	myText2;
	
	public Quaternion originalRotation;
	public	int	myTweenVar = 5;
	public	int	carTrack = 1;
	/// <summary>
	/// totalRun needed for each index; for example, index 11 needs 250.
	/// </summary>
	public	int[]	mySelectArr = new int[] {0,20,40,60,80,100,120,140,160,180,200,250};
	public	float[]	myHandlingArr = new float[] {3f,3.5f,4,4.5f,5,5.25f,5.5f,5.75f,6,6.25f,6.5f,6.75f};
	public	float	totalRun;

public AudioClip myAudio1;

	public Texture	nextBtnTexture;
	public Texture	prevBtnTexture;
	public Texture selectBtnTexture;
	public float myScale=1;

	void Main () {
		Screen.sleepTimeout = -1;
	}

	void   Awake(){
		if (PlayerPrefs.GetFloat ("totalRun") == null) {
			PlayerPrefs.SetFloat("totalRun",0);
		}
		totalRun = PlayerPrefs.GetFloat ("totalRun");

		Debug.Log (PlayerPrefs.GetFloat ("totalRun"));

		// Spawned objects take this object's rotation.
		originalRotation = transform.rotation;


		GameObject	b1 =			 	(GameObject) Instantiate (myCube, new Vector3 (0, 0.75f, -4), originalRotation);
		
		myArrList.Add (b1);

		myCarArr.Add (myCar1);
		myCarArr.Add (myCar1);
		myCarArr.Add (myCar1);
		myCarArr.Add (myCar1);

		myCarArr.Add (myCar2);
		myCarArr.Add (myCar2);
		myCarArr.Add (myCar2);
		myCarArr.Add (myCar2);
		myCarArr.Add (myCar2);
		myCarArr.Add (myCar2);
		myCarArr.Add (myCar2);
		myCarArr.Add (myCar2);

		myTextureArr.Add (mycar1Texture1);
		myTextureArr.Add (mycar1Texture2);
		myTextureArr.Add (mycar1Texture3);
		myTextureArr.Add (mycar1Texture4);

		myTextureArr.Add (mycar2Texture1);
		myTextureArr.Add (mycar2Texture2);
		myTextureArr.Add (mycar2Texture3);
		myTextureArr.Add (mycar2Texture4);
		myTextureArr.Add (mycar2Texture5);
		myTextureArr.Add (mycar2Texture6);
		myTextureArr.Add (mycar2Texture7);
		myTextureArr.Add (mycar2Texture8);


		


		if (PlayerPrefs.GetInt ("carTrack") == null) {
			carTrack=1;
			PlayerPrefs.SetInt("carTrack",carTrack);
		} else {
			carTrack = PlayerPrefs.GetInt("carTrack");
		
		}


		GameObject	b2 =			 	(GameObject) Instantiate (myCarArr[carTrack] as GameObject, new Vector3 (0, 0.75f, -4), originalRotation);
		// Halves the spawned car on every axis; each spawn in OnGUI does the same.
		b2.transform.localScale = new Vector3 (b2.transform.localScale.x/2,b2.transform.localScale.y/2,b2.transform.localScale.z/2);
		// Expects each car prefab to have a child named carBody, whose material gets the texture
		// for this index.
		b2.transform.Find("carBody").renderer.material.mainTexture = myTextureArr [carTrack] as Texture;

		myArrList.Add (b2);


		myTweenVar = 0;

		float	h = Screen.height;

		myScale =  h / 320;

	}

	void  OnGUI(){


	
		
		// Buttons exist only in mode 0, so no press can start a second slide while one is running.
		if (myTweenVar == 0) {
			
			myText.enabled = true;
			myText1.enabled = true;
		myText2.enabled = true;
			
			int	x = Screen.width/2;
			int	y = Screen.height / 2;
			

			
			// Example: totalRun 150 at index 8, which needs 160, shows the requirement and hides
			// the select button.
			if(totalRun < mySelectArr[carTrack]){
				myText.enabled = true;
				myText1.enabled = true;

				myText.text = "You need run "+mySelectArr[carTrack] + " in total to unlock me";

				myText1.text = "You have "+totalRun;
			}
			else {
				myText.enabled = false;
				myText1.enabled = false;
				
				if(GUI.Button (new Rect (x - 75*myScale, y*2-50*myScale, 150*myScale, 50*myScale), selectBtnTexture, "null")){

					if(PlayerPrefs.GetString("isSound")=="true"){
						audio.PlayOneShot (myAudio1);
					}
					PlayerPrefs.SetInt("carTrack",carTrack);
					Application.LoadLevel("Fisrt");
				}
			}

			// Handling is shown whether or not the car is locked.
			myText2.text = "Handling :- "+myHandlingArr[carTrack];
			
			
			
			
			if(carTrack<myCarArr.Count-1){

				if(GUI.Button (new Rect (Screen.width  - 150*myScale, y * 2 -50*myScale, 150*myScale, 50*myScale),nextBtnTexture, "null")){
					carTrack ++;
					
					// The new pair starts at x = 10, to the right of the centred pair.
					GameObject	b1 = 	(GameObject) Instantiate (myCube, new Vector3 (10, 0.75f, -4), originalRotation);

					myArrList.Add (b1);
					
					GameObject	b2 = 	(GameObject) Instantiate (myCarArr[carTrack] as GameObject, new Vector3 (10, 0.75f, -4), originalRotation);
					
					b2.transform.localScale = new Vector3 (b2.transform.localScale.x/2,b2.transform.localScale.y/2,b2.transform.localScale.z/2);
					
					myArrList.Add (b2);
					myTweenVar = 1;
					
					b2.transform.Find("carBody").renderer.material.mainTexture = myTextureArr [carTrack] as Texture;
			
				}
			

			}
			if(carTrack>0){
			
				if (GUI.Button(new Rect(0, y*2-50*myScale, 150*myScale, 50*myScale),prevBtnTexture, "null")){
					carTrack --;
					
					// Mirror of next: spawns at x = -10 and sets mode 2 to slide right.
					GameObject	b1 = 	(GameObject) Instantiate (myCube, new Vector3 (-10, 0.75f, -4), originalRotation);

					
					myArrList.Add (b1);
					
					GameObject	b2 = 	(GameObject) Instantiate (myCarArr[carTrack] as GameObject, new Vector3 (-10, 0.75f, -4), originalRotation);
					
					b2.transform.localScale = new Vector3 (b2.transform.localScale.x/2,b2.transform.localScale.y/2,b2.transform.localScale.z/2);
					
					myArrList.Add (b2);
					
					b2.transform.Find("carBody").renderer.material.mainTexture = myTextureArr [carTrack] as Texture;
					myTweenVar = 2;
				}
			}
		} else {
			myText.enabled = false;
			myText1.enabled = false;
			myText2.enabled = false;
		}	
	}
	
	void  Update () {
		// Every tracked object turns one degree about Y each frame, in any mode.
		for (int	i=0; i<myArrList.Count; i++) {
			GameObject	a = myArrList[i] as GameObject;
			a.transform.Rotate(new Vector3(0,1,0));
		}
		
		if (myTweenVar == 1) {
			for (int	i=0; i<myArrList.Count; i++) {
				GameObject	a = myArrList[i] as GameObject;
				// At 0.1 per frame, the new pair reaches about x = 0 and the old one passes -10
				// after roughly 100 frames.
				a.transform.position = 	new Vector3(a.transform.position.x-0.1f, a.transform.position.y, a.transform.position.z);
				
				Debug.Log(a.transform.position.x);
				if(a.transform.position.x < -10){
					myArrList.Remove(a);
					Destroy(a);
					// Remove shifts later entries down, so stepping back revisits this index.
					i--;
				}

				}
			// Only the new cube and car remain, so the slide ends.
			if(myArrList.Count<=2){
				myTweenVar = 0;
			}
			
			
		}
		
		if (myTweenVar == 2) {
			for (int	i=0; i<myArrList.Count; i++) {
				GameObject	a = myArrList[i] as GameObject;
				a.transform.position = 	new Vector3(a.transform.position.x+0.1f, a.transform.position.y, a.transform.position.z);
				
				Debug.Log(a.transform.position.x);
				// Same removal as above, now for objects past x = 10.
				if(a.transform.position.x > 10){
					myArrList.Remove(a);
					Destroy(a);
					i--;
				}
				
				}
			if(myArrList.Count<=2){
				myTweenVar = 0;
			}
			
			
		}
	}
}
