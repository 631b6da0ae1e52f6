/*
 * Drives an endless road game: a button starts a run, and each frame the car speeds up toward a
 * cap, steers inside a fixed band of x, and spawns enemy cars and roadside obstacles 200 units
 * ahead. Every spawned object goes into myObstacleArrList. Update moves and culls that list, and
 * startGame empties it for the next run. Terrain tiles are placed ahead of the car, and each old
 * tile is destroyed once the car has passed it. The static flags and frameCount are state that
 * OnGUI, startGame and Update share and reset.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class moveCar_Backup1 : MonoBehaviour {
	public moveCar_Backup1()
		{
			playButtonText = "Play";
			rotateSpeed = 6;
			maxSpeed = 6.0f;
			needToGenerateMap = true;
			myObstacleArrList = new System.Collections.ArrayList();
		}

	/// <summary>
	/// Static, so every instance sees one running flag, and it is not serialized with the scene.
	/// </summary>
	[System.NonSerialized]
	public static bool isGameRunning;
	[System.NonSerialized]
	public static bool isGameOver;
	public string playButtonText;
	public float speed;
	public float rotateSpeed;
	public float maxSpeed;
	// Set by a press that raised the cap, so only its release takes the 15 off.
	bool pressCounted;
	/// <summary>
	/// Counts frames only while a run is going, and paces spawning, acceleration and input.
	/// </summary>
	[System.NonSerialized]
	public static int frameCount;
	public Vector3 originalPosition;
	public Quaternion originalRotation;
	public GameObject myCar;
	public GameObject myCarEnemy1;
	public GameObject myCarEnemy2;
	public GameObject obstacle1;
	public GameObject obstacle2;
	public GameObject obstacle3;
	public GameObject obstacle4;
	public Transform otherObj;
	public GameObject myTerrain1;
	public GameObject myT;
	public GameObject myTold;
	public bool needToGenerateMap;
	public GameObject myWheel1;
	public GameObject myWheel2;
	public GameObject myWheel3;
	public GameObject myWheel4;
	public GameObject[] myObstacleArr;
	/// <summary>
	/// Holds every spawned enemy car and obstacle so they can be moved, culled and cleared.
	/// </summary>
	public System.Collections.ArrayList myObstacleArrList;
	public Texture eclipseTexture1;
	public Texture eclipseTexture2;
	public Texture eclipseTexture3;
	public Texture eclipseTexture4;
	public Texture truckTexture1;
	public Texture truckTexture2;
	public Texture truckTexture3;
	public Texture truckTexture4;
	public Texture truckTexture5;
	public virtual  void  OnGUI (){
		if(!isGameRunning){
			// With the integer 200/2 this is width/2 - 35 and height/2 + 100.
			var x=(Screen.width/2)-(200/2)*0.35f;
			var y=(Screen.height/2)+200/2;
			if(GUI.Button(new Rect(x,y,200,50),playButtonText)) startGame();
		}
	}

	public virtual  void  startGame (){
		// Walks backwards so that RemoveAt never shifts an entry that has not been visited yet.
		for(var c=myObstacleArrList.Count-1;c>=0;c--){
			Destroy((myObstacleArrList[c] as GameObject));
			myObstacleArrList.RemoveAt(c);
		}
		frameCount=0;
		speed=0;
		maxSpeed=6.0f;
		playButtonText="Play Again";
		isGameOver=false;
		isGameRunning=true;
		otherObj.position=new Vector3(991.4496f,1.45404f,17.55628f);
		var tempRot=otherObj.transform.rotation;
		// This zeroes the y component of the quaternion, not an Euler angle.
		tempRot.y=0;
		otherObj.transform.rotation=tempRot;
	}

	public virtual  void  Awake (){
		originalPosition=transform.position;
		originalRotation=transform.rotation;
		myT=Instantiate(myTerrain1,new Vector3(0,0,0),originalRotation) as GameObject;
		// Replaces the prefab reference with the spawned instance, so later code moves the
		// instance.
		myCar=Instantiate(myCar,new Vector3(992,2,18),originalRotation) as GameObject;
		myCar.tag="myCar";
		myWheel1=GameObject.Find("Right_Rear");
		myWheel2=GameObject.Find("Right_Front");
		myWheel3=GameObject.Find("Left_Rear");
		myWheel4=GameObject.Find("Left_Front");
		GameObject.Find("2003eclipse").renderer.material.mainTexture=eclipseTexture2;
	}

	public virtual  void  Update (){
		// Presses are ignored for the first 11 frames of a run. The 15 added on press comes off on
		// release, so holding the button boosts the cap.
		if(frameCount > 10)
		{
			if(Input.GetMouseButtonDown(0))
			{
				maxSpeed=maxSpeed+15;
				pressCounted=true;
				Debug.Log("touch began");
			}
			if(Input.GetMouseButtonUp(0) && pressCounted)
			{
				maxSpeed=maxSpeed-15;
				pressCounted=false;
				Debug.Log("touch ended");
			}
		}
		if(isGameRunning){
			frameCount++;
			// Speed climbs 0.04 per frame, so reaching the starting cap of 6 takes 150 frames. A
			// lowered cap clamps speed at once.
			if(speed<maxSpeed) speed=speed+.04f;
			else if(speed>maxSpeed) speed=maxSpeed;
			if(frameCount%1000==0) maxSpeed=maxSpeed+1;
		}
		if(!isGameOver){
			if((frameCount%100)==0 && frameCount>1)
			{
				// The integer overload excludes the top, so rand1 is -8..7.
				var rand1=Random.Range(-8,8);
				if(Random.Range(0,100)<75)
				{
					var _myCarEnemy=Instantiate(myCarEnemy1,new Vector3(992+rand1,1,myCar.transform.position.z+200),originalRotation) as GameObject;
					_myCarEnemy.tag="enemyCar";
					myObstacleArrList.Add(_myCarEnemy);
				}
				else
				{
					var _myCarEnemy1=Instantiate(myCarEnemy2,new Vector3(992+rand1,1,myCar.transform.position.z+200),originalRotation) as GameObject;
					_myCarEnemy1.tag="enemyCar";
					myObstacleArrList.Add(_myCarEnemy1);
				}
				// Each else binds to the innermost if. A second car spawns only when rand1 is -8,
				// -7 or 7 and a 20% roll passes. That car is then enemy1 75% of the time and
				// enemy2 otherwise, at x offset -4..3.
				if(rand1<-6 || rand1>6)if(Random.Range(0,100)<20)if(Random.Range(0,100)<75)
				{
					var _myCarEnemy2=Instantiate(myCarEnemy1,new Vector3(992+Random.Range(-4,4),1,myCar.transform.position.z+200),originalRotation) as GameObject;
					_myCarEnemy2.tag="enemyCar";
					myObstacleArrList.Add(_myCarEnemy2);
				}
				else
				{
					var _myCarEnemy3=Instantiate(myCarEnemy2,new Vector3(992+Random.Range(-4,4),1,myCar.transform.position.z+200),originalRotation) as GameObject;
					_myCarEnemy3.tag="enemyCar";
					myObstacleArrList.Add(_myCarEnemy3);
				}
			}
			// The else-if chain below also hangs off the inner 25% roll. It runs only on frames
			// that are multiples of 220 where the 50% roll passed, falling to obstacle2,
			// obstacle3, then obstacle4. The last test is always true.
			if(frameCount%220==0 && frameCount>1 && Random.Range(0,100)<50)if(Random.Range(0,100)<25)
			{
				GameObject _ob=null;
				if(Random.Range(0,100)<50)_ob=Instantiate(obstacle1,new Vector3(1000,1,myCar.transform.position.z+200),originalRotation) as GameObject;
				else _ob=Instantiate(obstacle1,new Vector3(984,1,myCar.transform.position.z+200),originalRotation) as GameObject;
				_ob.tag="enemyStand";
				myObstacleArrList.Add(_ob);
				_ob.transform.Rotate(new Vector3(0,Random.Range(0,360),0));
			}
			else if(Random.Range(0,100)<50)
			{
				GameObject _ob1=null;
				if(Random.Range(0,100)<50)_ob1=Instantiate(obstacle2,new Vector3(1000,1,myCar.transform.position.z+200),originalRotation) as GameObject;
				else _ob1=Instantiate(obstacle2,new Vector3(984,1,myCar.transform.position.z+200),originalRotation) as GameObject;
				_ob1.tag="enemyStand";
				_ob1.transform.Rotate(new Vector3(0,Random.Range(0,360),0));
				myObstacleArrList.Add(_ob1);
			}
			else if(Random.Range(0,100)<75) 
			{
				GameObject _ob2=null;
				if(Random.Range(0,100)<50)_ob2=Instantiate(obstacle3,new Vector3(1000,1,myCar.transform.position.z+200),originalRotation) as GameObject;
				else _ob2=Instantiate(obstacle3,new Vector3(984,1,myCar.transform.position.z+200),originalRotation) as GameObject;
				_ob2.tag="enemyStand";
				_ob2.transform.Rotate(new Vector3(0,Random.Range(0,360),0));
				myObstacleArrList.Add(_ob2);
			}
			else if(Random.Range(0,100)<100) 
			{
				GameObject _ob3=null;
				if(Random.Range(0,100)<50)_ob3=Instantiate(obstacle4,new Vector3(1000,1,myCar.transform.position.z+200),originalRotation) as GameObject;
				else _ob3=Instantiate(obstacle4,new Vector3(984,1,myCar.transform.position.z+200),originalRotation) as GameObject;
				_ob3.tag="enemyStand";
				_ob3.transform.Rotate(new Vector3(0,Random.Range(0,360),0));
				myObstacleArrList.Add(_ob3);
			}
			for(var m=0;m<myObstacleArrList.Count;m++){
				var _ob4 = (myObstacleArrList[m] as GameObject);
				// A destroyed object compares equal to null here, so it is skipped.
				if(!(_ob4==null)){
					// Enemies move at speed/1.5 per frame, so the player gains speed/3 per frame
					// on them.
					if(_ob4.tag=="enemyCar")_ob4.transform.position=new Vector3(_ob4.transform.position.x,_ob4.transform.position.y,_ob4.transform.position.z+speed/1.5f);
					// After RemoveAt, the next element slides into index m, so m steps back to
					// check it in this frame.
					if(_ob4.transform.position.z<myCar.transform.position.z-10){
						Destroy(_ob4);
						myObstacleArrList.RemoveAt(m);
						m--;
					}
				}
			}
			var axis=Input.GetAxis("Horizontal");   
			// On phones the tilt replaces the horizontal axis.
			if(Application.platform == RuntimePlatform.Android ||  Application.platform ==     RuntimePlatform.IPhonePlayer) axis = Input.acceleration.y;
			myCar.transform.Rotate(0,-axis*rotateSpeed,0);
			// This clamps the quaternion y component to ±0.3, which limits the steering angle.
			if(myCar.transform.rotation.y>.3f){
				var tempRot=myCar.transform.rotation;
				tempRot.y=0.3f;
				myCar.transform.rotation=tempRot;
			}
			if(myCar.transform.rotation.y<-.3f){
				var tempRot=myCar.transform.rotation;
				tempRot.y=-0.3f;
				myCar.transform.rotation=tempRot;
			}
			var forward=myCar.transform.TransformDirection(Vector3.forward);
			var speedSet=speed/6;
			// Forward travel is the full speed, whatever the heading. Sideways travel is the
			// heading's x scaled by speed/6, so at speed 6 the car drifts forward.x per frame.
			myCar.transform.position=new Vector3(myCar.transform.position.x+forward.x*(speedSet),myCar.transform.position.y,myCar.transform.position.z+speed); 
			myWheel1.transform.Rotate( myWheel1.transform.rotation.x+20, 0, 0);
			myWheel2.transform.Rotate( myWheel1.transform.rotation.x+20, 0, 0);
			myWheel3.transform.Rotate( myWheel1.transform.rotation.x+20, 0, 0);
			myWheel4.transform.Rotate( myWheel1.transform.rotation.x+20, 0, 0);
			// Keeps x inside 980.6..1001.4 once it leaves 980.5..1001.5.
			if(myCar.transform.position.x<980.5){
				var tempPos=myCar.transform.position;
				tempPos.x=980.6f;
				myCar.transform.position=tempPos;
			}
			if(myCar.transform.position.x>1001.5){
				var tempPos=myCar.transform.position;
				tempPos.x=1001.4f;
				myCar.transform.position=tempPos;
			}
			// Near either edge the yaw eases back 0.03 per frame toward straight, and snaps to 0
			// once it is within 0.01.
			if(myCar.transform.position.x<981){
				if(myCar.transform.rotation.y<-0.01f){
					var tempRot2=myCar.transform.rotation;
					tempRot2.y=myCar.transform.rotation.y+0.03f;
					myCar.transform.rotation=tempRot2;
				}
				else if(myCar.transform.rotation.y<0){
					var tempRot3=myCar.transform.rotation;
					tempRot3.y=0;
					myCar.transform.rotation=tempRot3;
				}
			}
			if(myCar.transform.position.x>1001){
				if(myCar.transform.rotation.y>0.01f){
					var tempRot4=myCar.transform.rotation;
					tempRot4.y=myCar.transform.rotation.y-0.03f;
					myCar.transform.rotation=tempRot4;
				}
				else if(myCar.transform.rotation.y>0){
					var tempRot5=myCar.transform.rotation;
					tempRot5.y=0;
					myCar.transform.rotation=tempRot5;
				}
			}
			otherObj.position=new Vector3(otherObj.position.x,myCar.transform.position.y,myCar.transform.position.z+6); 
			// With a tile at z 0, passing z 1000 spawns the next tile at 2000. The 1200 upper
			// bound and the new tile's higher z stop this from firing again. The old tile is
			// destroyed after z 2200.
			if(myCar.transform.position.z>myT.transform.position.z+1000){
				if(myCar.transform.position.z<myT.transform.position.z+1200){
					var temp=myT.transform.position.z;
					myTold=myT;
					myT=Instantiate(myTerrain1,new Vector3(0,0,temp+2000),originalRotation) as GameObject;
				}
			}
			if(myTold!=null){
				if(myCar.transform.position.z>myTold.transform.position.z+2200){
					Destroy(myTold);
				}
			}
		}
		else{
			// When Update is not driving, otherObj sits on the car and is turned a little on each
			// frame.
			otherObj.position=myCar.transform.position;
			otherObj.Rotate(otherObj.transform.rotation.x,otherObj.transform.rotation.y+1,otherObj.transform.rotation.z);
			Debug.Log(otherObj.transform.rotation.y);
		}
	}

	public virtual  void  resetGame (){
		transform.position=originalPosition;
		transform.rotation=originalRotation;
	}

	public virtual  void  Main (){
		// Makes game time advance as if the frame rate were 30, whatever the real rate is.
		Time.captureFramerate=30;
	}

}
