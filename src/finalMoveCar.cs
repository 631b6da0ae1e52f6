/*
 * Runs an endless driving game. Awake builds one terrain segment and the player's car, picking the
 * car and its texture from a stored "carTrack" index. The Play button in OnGUI calls startGame,
 * which clears spawned objects and resets the counters and static flags. While the game runs, each
 * Update raises speed toward maxSpeed, spawns enemy cars and roadside obstacles 200 units ahead,
 * moves and removes them through myObstacleArrList, steers and clamps the car, moves otherObj with
 * it, and places terrain segments ahead. Once isGameOver is set, Update only parks otherObj on the
 * car and spins it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class finalMoveCar : MonoBehaviour
{
	[System.NonSerialized]
	public static bool isGameRunning;

	[System.NonSerialized]
	public static bool isGameOver;

	public string playButtonText = "Play";
	public float speed;
	public float rotateSpeed = 6;
	public float maxSpeed = 4.0f;
	// Set by a press that raised the cap, so only its release takes the 10 off.
	bool pressCounted;
	[System.NonSerialized]
	public static int frameCount;
	/// <summary>
	/// Z distance the car must cover between enemy spawns; it drops by 50 every 1000 frames, 500,
	/// 450, ... 200, and stops at 200.
	/// </summary>
	public int diffSetting = 500;
	public Vector3 originalPosition;
	public Quaternion originalRotation;
	public GameObject myCar;
	public GameObject myCar1;
	public GameObject myCar2;
	public GameObject enemyCar1;
	public GameObject enemyCar2;
	public GameObject enemyCar3;
	public GameObject obstacle1;
	public GameObject obstacle2;
	public GameObject obstacle3;
	public GameObject obstacle4;
	public Transform otherObj;
	public GameObject myTerrain1;
	public GameObject myT;
	public GameObject myTold;
	public bool needToGenerateMap = true;
	public GameObject myWheel1;
	public GameObject myWheel2;
	public GameObject myWheel3;
	public GameObject myWheel4;
	public GameObject[] myObstacleArr;
	/// <summary>
	/// Holds every spawned enemy and obstacle, so Update can move and remove them and startGame can
	/// destroy them.
	/// </summary>
	public ArrayList myObstacleArrList = new ArrayList();
	public Texture eclipseTexture1;
	public Texture eclipseTexture2;
	public Texture eclipseTexture3;
	public Texture eclipseTexture4;
	public Texture truckTexture1;
	public Texture truckTexture2;
	public Texture truckTexture3;
	public Texture truckTexture4;
	public Texture truckTexture5;
	public Texture truckTexture6;
	public Texture truckTexture7;
	public Texture truckTexture8;
	/// <summary>
	/// Z of the car when the last enemy car was spawned.
	/// </summary>
	public float lastZPos;

	public virtual void  OnGUI (){
		if (!isGameRunning) {
			int xPos = Screen.width / 2 - 70;
			int yPos = Screen.height / 2 + 100;
			if (GUI.Button (new Rect (xPos, yPos, 200, 50), playButtonText)) {
				startGame ();
			}
			if (GUI.Button (new Rect (xPos- 200, yPos + 70, 200, 50), "Change Car")) {
				Application.LoadLevel("carSelect");
			}
		}
	}
	
	public virtual void  startGame (){
		GameObject tempObj;
		// Walks backward so RemoveAt does not shift entries that have not been visited yet.
		for (int i = myObstacleArrList.Count - 1; i >= 0; i--) {
			tempObj = (GameObject)myObstacleArrList[i];
			Destroy (tempObj);
			myObstacleArrList.RemoveAt(i);
		}
		frameCount = 0;
		speed = 0;
		maxSpeed = 4.0f;
		diffSetting = 500;
		playButtonText = "Play Again";
		isGameOver = false;
		isGameRunning = true;
		this.otherObj.position = new Vector3(991.4496f, 1.45404f, 17.55628f);
		Quaternion tempOrient = this.otherObj.rotation;

		tempOrient.y = 0;
		this.otherObj.rotation = tempOrient;
	}
	
	public virtual void  Awake (){
		originalPosition = this.transform.position;
		originalRotation = this.transform.rotation;
		
		// The two lists line up by index: indices 0–3 give myCar with the eclipse textures and
		// 4–11 give myCar1 with the truck textures, so a stored track outside 0–11 has no entry.
		ArrayList carsArray = new ArrayList();
		ArrayList texturesArray = new ArrayList();
		
		carsArray.Add(myCar);
		carsArray.Add(myCar);
		carsArray.Add(myCar);
		carsArray.Add(myCar);
		carsArray.Add(myCar1);
		carsArray.Add(myCar1);
		carsArray.Add(myCar1);
		carsArray.Add(myCar1);
		carsArray.Add(myCar1);
		carsArray.Add(myCar1);
		carsArray.Add(myCar1);
		carsArray.Add(myCar1);
		
		texturesArray.Add (eclipseTexture1);
		texturesArray.Add (eclipseTexture2);
		texturesArray.Add (eclipseTexture3);
		texturesArray.Add (eclipseTexture4);
		texturesArray.Add (truckTexture1);
		texturesArray.Add (truckTexture2);
		texturesArray.Add (truckTexture3);
		texturesArray.Add (truckTexture4);
		texturesArray.Add (truckTexture5);
		texturesArray.Add (truckTexture6);
		texturesArray.Add (truckTexture7);
		texturesArray.Add (truckTexture8);
		
		int track=0;

		if(PlayerPrefs.GetInt("carTrack")==null)
		{
			track = 0;
			PlayerPrefs.SetInt("carTrack",track );
		}
		else
		{
			track=PlayerPrefs.GetInt("carTrack");
		}
		myT = (GameObject) Instantiate(myTerrain1, new Vector3(0, 0, 0), originalRotation); 
		
		// Overwrites the prefab field with the spawned instance, so every later use of myCar moves
		// this copy.
		myCar = (GameObject) Instantiate((GameObject) carsArray[track], new Vector3(992, 2, 18), originalRotation);
		myCar.rigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
		myCar.tag = "myCar";
		// Searches the whole scene by name and takes the first match, so the wheels must have
		// unique names there.
		myWheel1 = GameObject.Find ("Right_Rear");
		myWheel2 = GameObject.Find ("Right_Front");
		myWheel3 = GameObject.Find ("Left_Rear");
		myWheel4 = GameObject.Find ("Left_Front");

		myCar.transform.Find("carBody").renderer.material.mainTexture = (Texture) texturesArray[track];
		
		// Enemy spawn spacing is measured from the car's starting z.
		lastZPos = myCar.transform.position.z;
		
		
	}
	
	public virtual void  Update (){
		

		// Pressing the button after frame 10 adds 10 to maxSpeed and releasing it removes those 10
		// again, so the offsets cancel.
		if(frameCount>10)
		{
			if(Input.GetMouseButtonDown(0))
			{
				maxSpeed+=10;
				pressCounted=true;
			}
			if(Input.GetMouseButtonUp(0) && pressCounted)
			{
				maxSpeed-=10;
				pressCounted=false;
			}
			
		}
		if(isGameRunning)
		{
			frameCount++;
			Debug.Log(frameCount);
			// Speed rises by 0.04 per frame, so going from 0 to a cap of 4 takes 100 frames. When
			// the cap falls, for example on mouse release, speed drops to it at once.
			if(speed < maxSpeed)
			{
				speed += 0.04f;
			}
			else if(speed > maxSpeed)
			{
				speed = maxSpeed;
			}
			// The cap rises by 1 every 1000 running frames, and this rise is kept when the mouse
			// offset is removed.
			if(frameCount % 1000 == 0)
			{
				maxSpeed += 1; 
			}
		}
		if(!isGameOver)
		{
			if(frameCount > 100)
			{
				// Example: with diffSetting 500 and lastZPos 18, the car reaching z 519 spawns an
				// enemy at z 719 and sets lastZPos to 519.
				if(myCar.transform.position.z - lastZPos > diffSetting)
				{
					// The int overload of Random.Range excludes its upper bound, so the offset is
					// -8..7 and the roll is 0..99, split about 33/33/34 among the three enemy
					// types.
					int rangeOffset = Random.Range(-8,8);
					int randNum = Random.Range(0,100);
					lastZPos = myCar.transform.position.z;
					if(randNum < 33)
					{
						GameObject temp = (GameObject) Instantiate(enemyCar1, new Vector3(992+rangeOffset, 0, myCar.transform.position.z+200), originalRotation);
						temp.tag = "enemyCar";
						myObstacleArrList.Add(temp);
						
						if(temp.transform.position.x < 992)
						{
							
						}
						else
						{
							// Enemies at x 992 or more get a 180-degree yaw. In the move loop they
							// travel at speed/8, and those left of 992 travel at speed/2.
							temp.transform.Rotate(temp.transform.rotation.x, 180, temp.transform.rotation.z);
						}
						
						
					}
					else if(randNum < 66)
					{
						GameObject temp = (GameObject) Instantiate(enemyCar2, new Vector3(992+rangeOffset, 0.4f, myCar.transform.position.z+200), originalRotation);
						temp.tag = "enemyCar";
						myObstacleArrList.Add(temp);
						
						if(temp.transform.position.x < 992)
						{
							
						}
						else
						{
							temp.transform.Rotate(temp.transform.rotation.x, 180, temp.transform.rotation.z);
						}
					}
					else
					{
						GameObject temp = (GameObject) Instantiate(enemyCar3, new Vector3(992+rangeOffset, 1, myCar.transform.position.z+200), originalRotation);
						temp.tag = "enemyCar";
						myObstacleArrList.Add(temp);
						
						if(temp.transform.position.x < 992)
						{
							
						}
						else
						{
							temp.transform.Rotate(temp.transform.rotation.x, 180, temp.transform.rotation.z);
						}
					}
				}
				
				if(frameCount % 1000 == 0 && diffSetting > 200)
					diffSetting -= 50;
			}
			
			// Each nested Random.Range is a new roll, so the chances of each obstacle are 25% for
			// obstacle1, 37.5% for obstacle2, 28.125% for obstacle3 and 9.375% for obstacle4, each
			// placed at x 1000 or 984 with equal chance.
			if(frameCount % 220 == 0 && frameCount > 1 && Random.Range(0, 100) < 50)
			{
				if(Random.Range(0, 100) < 25)
				{
					GameObject temp = null;
					if(Random.Range(0, 100) < 50)
						 temp = (GameObject) Instantiate(obstacle1, new Vector3(1000, 1, myCar.transform.position.z+200), originalRotation); 
					
					else
						temp = (GameObject) Instantiate(obstacle1, new Vector3(984, 1, myCar.transform.position.z+200), originalRotation);
					temp.tag = "enemyStand";
					
					myObstacleArrList.Add(temp);
					temp.transform.Rotate(new Vector3(0, Random.Range(0, 360), 0));
				}
				else if(Random.Range(0, 100) < 50)
				{
					GameObject temp = null;
					if(Random.Range(0, 100) < 50)
						 temp = (GameObject) Instantiate(obstacle2, new Vector3(1000, 1, myCar.transform.position.z+200), originalRotation); 
					
					else
						temp = (GameObject) Instantiate(obstacle2, new Vector3(984, 1, myCar.transform.position.z+200), originalRotation);
					temp.tag = "enemyStand";
					temp.transform.Rotate(new Vector3(0, Random.Range(0, 360), 0));
					myObstacleArrList.Add(temp);
				}
				else if(Random.Range(0, 100) < 75)
				{
					GameObject temp = null;
					if(Random.Range(0, 100) < 50)
						 temp = (GameObject) Instantiate(obstacle3, new Vector3(1000, 1, myCar.transform.position.z+200), originalRotation); 
					
					else
						temp = (GameObject) Instantiate(obstacle3, new Vector3(984, 1, myCar.transform.position.z+200), originalRotation);
					temp.tag = "enemyStand";
					temp.transform.Rotate(new Vector3(0, Random.Range(0, 360), 0));
					myObstacleArrList.Add(temp);
				}
				else if(Random.Range(0, 100) < 100)
				{
					GameObject temp = null;
					if(Random.Range(0, 100) < 50)
						 temp = (GameObject) Instantiate(obstacle4, new Vector3(1000, 1, myCar.transform.position.z+200), originalRotation); 
					
					else
						temp = (GameObject) Instantiate(obstacle4, new Vector3(984, 1, myCar.transform.position.z+200), originalRotation);
					temp.tag = "enemyStand";
					temp.transform.Rotate(new Vector3(0, Random.Range(0, 360), 0));
					myObstacleArrList.Add(temp);
				}
				
			}
			
			// Only objects tagged enemyCar are moved; the else belongs to the x test, so tagged
			// obstacles stay where they were spawned.
			for(int i = 0; i < myObstacleArrList.Count; i++)
			{
				GameObject tempObj = (GameObject)myObstacleArrList[i];
				if(tempObj != null)
				{
					if(tempObj.tag == "enemyCar")
					if(tempObj.transform.position.x < 992)
					{
						tempObj.transform.position = new Vector3(tempObj.transform.position.x, tempObj.transform.position.y, tempObj.transform.position.z + (speed/2));
					}
					else
					{
						tempObj.transform.position = new Vector3(tempObj.transform.position.x, tempObj.transform.position.y, tempObj.transform.position.z + (speed/8));
					}
					
					// Objects more than 10 units behind the car are destroyed. The i-- makes the
					// next pass look at the entry that moved into slot i. Entries that are null
					// are skipped and stay in the list.
					if(tempObj.transform.position.z < myCar.transform.position.z - 10)
					{
						Destroy(tempObj);
						myObstacleArrList.RemoveAt(i);
						i--;
					}
				}
			}
			
			
			var x = Input.GetAxis("Horizontal");
			// On Android and iPhone, device tilt replaces the keyboard axis as the steering input.
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				x = Input.acceleration.y;
			}
			myCar.transform.Rotate(0f, -x*rotateSpeed, 0f);
			
			
			
			// Writes the rotation quaternion's y component straight into the range -0.3 to 0.3 to
			// limit how far the car can turn.
			if(myCar.transform.rotation.y > 0.3f)
			{
				var rotVar = myCar.transform.rotation;
				rotVar.y = 0.3f;
				myCar.transform.rotation = rotVar;
			}
			if(myCar.transform.rotation.y < -0.3f)
			{
				var rotVar = myCar.transform.rotation;
				rotVar.y = -0.3f;
				myCar.transform.rotation = rotVar;
			}
			
			Vector3 forward = myCar.transform.TransformDirection(Vector3.forward);  
			
			// Z always advances by the full speed whatever the heading; only x depends on the
			// heading. Example: speed 6 and forward.x 0.5 move x by 0.5.
			float xVar = speed/6;
			myCar.transform.position = new Vector3(myCar.transform.position.x+forward.x*xVar, myCar.transform.position.y, myCar.transform.position.z+speed);
			
			myWheel1.transform.Rotate(myWheel1.transform.rotation.x+20, 0.0f, 0.0f);
			myWheel2.transform.Rotate(myWheel1.transform.rotation.x+20, 0.0f, 0.0f);
			myWheel3.transform.Rotate(myWheel1.transform.rotation.x+20, 0.0f, 0.0f);
			myWheel4.transform.Rotate(myWheel1.transform.rotation.x+20, 0.0f, 0.0f);
			// Keeps the car's x between 980.6 and 1001.4.
			if(myCar.transform.position.x < 980.5f)
			{
				Vector3 posVar = myCar.transform.position;
				posVar.x = 980.6f;
				myCar.transform.position = posVar;
			}
			if(myCar.transform.position.x > 1001.5f)
			{
				Vector3 posVar = myCar.transform.position;
				posVar.x = 1001.4f;
				myCar.transform.position = posVar;
			}
			
			// Near an edge, a y component tilted toward that edge is eased back by 0.03 per frame
			// and snapped to 0 once it is within 0.01.
			if(myCar.transform.position.x < 981)
			{
				if(myCar.transform.rotation.y < -0.01f)
				{
					var rotVar = myCar.transform.rotation;
					rotVar.y = myCar.transform.rotation.y + 0.03f;
					myCar.transform.rotation = rotVar;
				}
				else if(myCar.transform.rotation.y < 0)
				{
					var rotVar = myCar.transform.rotation;
					rotVar.y = 0;
					myCar.transform.rotation = rotVar;
				}
			}
			if(myCar.transform.position.x > 1001)
			{
				if(myCar.transform.rotation.y > 0.01f)
				{
					var rotVar = myCar.transform.rotation;
					rotVar.y = myCar.transform.rotation.y - 0.03f;
					myCar.transform.rotation = rotVar;
				}
				else if(myCar.transform.rotation.y > 0)
				{
					var rotVar = myCar.transform.rotation;
					rotVar.y = 0;
					myCar.transform.rotation = rotVar;
				}
			}
			
			// otherObj keeps its own x and stays 6 units ahead of the car in z.
			otherObj.position = new Vector3(otherObj.position.x, myCar.transform.position.y, myCar.transform.position.z+6);
			
			
			// Example: segment at z 0, car at z 1001, so a new segment goes at z 2000 and the old
			// one becomes myTold. The new z moves the trigger to 3000, so each segment spawns only
			// once.
			if(myCar.transform.position.z > myT.transform.position.z + 1000)
			{
				if(myCar.transform.position.z < myT.transform.position.z + 1200)
				{
					var zPos = myT.transform.position.z;
					myTold = myT;
					myT = (GameObject) Instantiate(myTerrain1, new Vector3(0, 0, zPos+2000), originalRotation);
				}
				
			}
			
			// The previous segment is destroyed once the car is 2200 past its origin, after it has
			// moved onto the newer one.
			if(myTold != null)
				if(myCar.transform.position.z > myTold.transform.position.z + 2200)
					Destroy(myTold);
		}
		else
		{
			// This branch runs only after isGameOver is set.
			this.otherObj.position = myCar.transform.position;
			this.otherObj.Rotate(this.otherObj.rotation.x, this.otherObj.rotation.y+1, this.otherObj.rotation.z);
		}
	}
	
	public virtual void  resetGame (){
		// Restores the pose saved in Awake; it moves this object, not the spawned car.
		transform.position = originalPosition;
		transform.rotation = originalRotation;
	}
	
	public virtual void  Main (){
		// captureFramerate makes game time advance 1/30 s per frame regardless of real elapsed
		// time.
		Time.captureFramerate = 30;
	}
}
