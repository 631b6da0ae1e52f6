/*
 * Runs an endless driving game on one MonoBehaviour: Awake restores saved settings from
 * PlayerPrefs and builds the first terrain tile and the player car, OnGUI shows the menu, and
 * startGame clears the road and sets the static isGameRunning flag. Each Update then steers and
 * accelerates the car, spawns enemy cars and roadside obstacles ahead of it, moves and culls them
 * through the shared myObstacleArrList, and leapfrogs terrain tiles. When isGameOver is set,
 * Update saves the run distance and best run, pauses the music and shows a video ad. Main must
 * fill myStaticObstacleArr before any static obstacle is spawned.
 */
using System.Collections;
[System.Serializable]
public class moveCar: UnityEngine.MonoBehaviour
{
  public string chartboostappid;
  public string chartboostappsignature;
  [System.NonSerialized]
  public static bool isGameRunning;
  [System.NonSerialized]
  public static bool isGameOver;
  public string playButtonText;
  /// <summary>
  /// Distance shown to the player, in miles: frameCount divided by 500, and reset to 0 once a
  /// game-over frame has saved it.
  /// </summary>
  public float myRun;
  public UnityEngine.GUIText myRunText;
  public float speed;
  public float rotateSpeed;
  public float maxSpeed;
  [System.NonSerialized]
  public static int frameCount;
  /// <summary>
  /// Z distance in world units the player car must travel between two enemy-car spawns; it drops by
  /// 50 every 1000 frames, stopping at 250.
  /// </summary>
  public int diffSetting;
  /// <summary>
  /// Frame interval between static-obstacle spawn attempts; it drops by 10 every 1000 frames,
  /// stopping at 160.
  /// </summary>
  public int staticObjSetting;
  public UnityEngine.Vector3 originalPosition;
  public UnityEngine.Quaternion originalRotation;
  public UnityEngine.GameObject myCar;
  public UnityEngine.GameObject myCar1;
  public UnityEngine.GameObject enemyCar1;
  public UnityEngine.GameObject enemyCar2;
  public UnityEngine.GameObject obstacle1;
  public UnityEngine.GameObject obstacle2;
  public UnityEngine.GameObject obstacle3;
  public UnityEngine.GameObject obstacle4;
  public UnityEngine.Transform otherObj;
  public UnityEngine.GameObject myTerrain1;
  public UnityEngine.GameObject myTerrain2;
  public UnityEngine.GameObject myTerrain3;
  public UnityEngine.GameObject myT;
  public UnityEngine.GameObject myTold;
  public bool needToGenerateMap = true;
  public UnityEngine.GameObject myWheel1;
  public UnityEngine.GameObject myWheel2;
  public UnityEngine.GameObject myWheel3;
  public UnityEngine.GameObject myWheel4;
  /// <summary>
  /// Holds every live spawned enemy car and static obstacle; moveAllObjects culls entries that fall
  /// behind the car and startGame destroys all of them.
  /// </summary>
  public UnityEngine.GameObject[] myObstacleArr;
  public System.Collections.ArrayList myObstacleArrList = new System.Collections.ArrayList();
  public UnityEngine.Texture eclipseTexture1;
  public UnityEngine.Texture eclipseTexture2;
  public UnityEngine.Texture eclipseTexture3;
  public UnityEngine.Texture eclipseTexture4;
  public UnityEngine.Texture truckTexture1;
  public UnityEngine.Texture truckTexture2;
  public UnityEngine.Texture truckTexture3;
  public UnityEngine.Texture truckTexture4;
  public UnityEngine.Texture truckTexture5;
  public UnityEngine.Texture truckTexture6;
  public UnityEngine.Texture truckTexture7;
  public UnityEngine.Texture truckTexture8;
  /// <summary>
  /// Z of the player car at the last enemy-car spawn, used to space the spawns out.
  /// </summary>
  public float lastZPos;
  public System.Collections.ArrayList myCarArr = new System.Collections.ArrayList();
  public System.Collections.ArrayList myTextureArr = new System.Collections.ArrayList();
  /// <summary>
  /// Terrain prefabs in reverse order: index 0 is myTerrain3 and index 2 is myTerrain1, so a saved
  /// TerrainTrack of 2 picks myTerrain1.
  /// </summary>
  public System.Collections.ArrayList myTerrainArr = new System.Collections.ArrayList();
  public int myTerrainTrack;
  public System.Collections.ArrayList myStaticObstacleArr = new System.Collections.ArrayList();
  public float totalRun;
  /// <summary>
  /// Steering rate per car choice; its 12 entries line up with myCarArr and myTextureArr through
  /// the saved carTrack index.
  /// </summary>
  public float[] myHandlingArr = new float[]{ 3.0f, 3.5f, 4.0f, 4.5f, 5.0f, 5.25f, 5.5f, 5.75f, 6.0f, 6.25f, 6.5f, 6.75f };
  public UnityEngine.AudioClip myBgMusic1;
  public UnityEngine.AudioClip myBgMusic2;
  public UnityEngine.AudioClip myBgMusic3;
  public UnityEngine.AudioClip myBgMusic4;
  public UnityEngine.AudioClip myBgMusic5;
  public UnityEngine.AudioClip myBgMusic6;
  public UnityEngine.AudioClip myBgMusic7;
  public UnityEngine.AudioClip soundEffect1;
  public UnityEngine.AudioClip soundEffect2;
  public UnityEngine.AudioClip soundEffect3;
  public System.Collections.ArrayList myBgMusicArr = new System.Collections.ArrayList();
  public int isSound;
  public int xPos = UnityEngine.Screen.width / 2;
  public int yPos = UnityEngine.Screen.height / 2;
  /// <summary>
  /// UI scale relative to a 320-pixel-tall screen; a 640-pixel screen gives 2, so a 150 by 40
  /// button is drawn 300 by 80.
  /// </summary>
  public float myScale = 1;
  public UnityEngine.Texture playBtnTexture;
  public UnityEngine.Texture carBtnTexture;
  public UnityEngine.Texture terrainBtnTexture;
  public UnityEngine.Texture soundOnBtnTexture;
  public UnityEngine.Texture soundOffBtnTexture;
  public UnityEngine.Texture changeSongBtnTexture;
  public UnityEngine.Texture moreBtnTexture;
  public UnityEngine.Texture furiousBtnTexture;
  public moveCar()
  {
    chartboostappid = "YOUR_CHARTBOOST_APP_ID";
    chartboostappsignature = "YOUR_CHARTBOOST_APP_SIGNATURE";
    playButtonText = "Play";
    // frameCount is static, so a new instance starts its displayed distance from the shared frame
    // count.
    myRun = frameCount;
    rotateSpeed = 6;
    maxSpeed = 4.0f;
    diffSetting = 500;
    staticObjSetting = 220;
  }
  public virtual void startGame()
  {
  	{
  		int i = 0;
  		// i never advances, so each pass destroys and removes element 0 until the list is empty.
  		while (i < myObstacleArrList.Count)
  		{
  			object obstacle = myObstacleArrList[i];
  			UnityEngine.Object.Destroy(obstacle as UnityEngine.Object);
  			myObstacleArrList.RemoveAt(i);
  		}
  	}
  	frameCount = 0;
  	speed = 0;
  	maxSpeed = 4.0f;
  	diffSetting = 500;
  	staticObjSetting = 220;
  	playButtonText = "Play Again";
  	isGameOver = false;
  	isGameRunning = true;
  	// Puts otherObj back at a fixed spot near the car's start point, then zeroes the y component
  	// of its rotation so it faces straight again.
  	otherObj.transform.position = new UnityEngine.Vector3(991.4496f, 1.45404f, 17.55628f);
  	UnityEngine.Quaternion v = otherObj.transform.rotation;
  	v.y = 0;
  	otherObj.transform.rotation = v;
  }
  public virtual void Awake()
  {
    // Routes the ad plugin's finish callback to OnVideoFinished, which restarts the music paused
    // by a game over.
    AdColony.OnVideoFinished = new AdColony.VideoFinishedDelegate(this.OnVideoFinished);
    AdColony.Configure("1", "YOUR_ADCOLONY_APP_ID", new string[]{ "YOUR_ADCOLONY_ZONE_ID" });
    float scale = UnityEngine.Screen.height;
    // Example: a 480-pixel-tall screen gives 480 / 320 = 1.5.
    myScale = scale / 320;
    // An empty isSound string stores "true" and enables sound; after that only the exact string
    // "true" enables sound and any other value disables it.
    if (UnityEngine.PlayerPrefs.GetString("isSound") == "")
    {
      UnityEngine.PlayerPrefs.SetString("isSound", "true");
      isSound = 1;
    }
    else
    {
      if (UnityEngine.PlayerPrefs.GetString("isSound") == "true")
      {
        isSound = 1;
      }
      else
      {
        isSound = 0;
      }
    }
    xPos = UnityEngine.Screen.width / 2;
    // Places the menu a little below the middle of the screen; on a 480-pixel-tall screen yPos is
    // 274.
    yPos = (int)(UnityEngine.Screen.height / 1.75f);
    if (UnityEngine.PlayerPrefs.GetFloat("totalRun") == null)
    {
      UnityEngine.PlayerPrefs.SetFloat("totalRun", 0);
      totalRun = 0;
    }
    else
    {
      totalRun = UnityEngine.PlayerPrefs.GetFloat("totalRun");
    }
    if (UnityEngine.PlayerPrefs.GetFloat("myBestRun") == null)
    {
      UnityEngine.PlayerPrefs.SetFloat("myBestRun", 0);
    }
    isGameOver = false;
    originalPosition = transform.position;
    originalRotation = transform.rotation;
    myBgMusicArr.Add(myBgMusic1);
    myBgMusicArr.Add(myBgMusic2);
    myBgMusicArr.Add(myBgMusic3);
    myBgMusicArr.Add(myBgMusic4);
    myBgMusicArr.Add(myBgMusic5);
    myBgMusicArr.Add(myBgMusic6);
    myBgMusicArr.Add(myBgMusic7);
    // Car slots 0 to 3 use the myCar prefab and slots 4 to 11 use myCar1, which matches the four
    // eclipse textures followed by the eight truck textures below.
    myCarArr.Add(myCar);
    myCarArr.Add(myCar);
    myCarArr.Add(myCar);
    myCarArr.Add(myCar);
    myCarArr.Add(myCar1);
    myCarArr.Add(myCar1);
    myCarArr.Add(myCar1);
    myCarArr.Add(myCar1);
    myCarArr.Add(myCar1);
    myCarArr.Add(myCar1);
    myCarArr.Add(myCar1);
    myCarArr.Add(myCar1);
    myTextureArr.Add(eclipseTexture1);
    myTextureArr.Add(eclipseTexture2);
    myTextureArr.Add(eclipseTexture3);
    myTextureArr.Add(eclipseTexture4);
    myTextureArr.Add(truckTexture1);
    myTextureArr.Add(truckTexture2);
    myTextureArr.Add(truckTexture3);
    myTextureArr.Add(truckTexture4);
    myTextureArr.Add(truckTexture5);
    myTextureArr.Add(truckTexture6);
    myTextureArr.Add(truckTexture7);
    myTextureArr.Add(truckTexture8);
    myTerrainArr.Add(myTerrain3);
    myTerrainArr.Add(myTerrain2);
    myTerrainArr.Add(myTerrain1);
    if (UnityEngine.PlayerPrefs.GetInt("TerrainTrack") == null)
    {
      myTerrainTrack = 1;
    }
    else
    {
      myTerrainTrack = UnityEngine.PlayerPrefs.GetInt("TerrainTrack");
    }
    int track = 0;
    if (UnityEngine.PlayerPrefs.GetInt("carTrack") == null)
    {
      track = 0;
      UnityEngine.PlayerPrefs.SetInt("carTrack", track);
    }
    else
    {
      track = UnityEngine.PlayerPrefs.GetInt("carTrack");
    }
    // The saved car index picks the handling value, the prefab and the body texture, so it must
    // stay within 0 to 11.
    rotateSpeed = myHandlingArr[track];
    if (!audio.isPlaying)
    {
      // The integer Random.Range excludes its upper bound, so this picks clip index 1 to 6.
      audio.clip = myBgMusicArr[UnityEngine.Random.Range(1, 7)] as UnityEngine.AudioClip;
      audio.Play();
    }
    if (isSound == 1)
    {
    }
    else
    {
      audio.Pause();
    }
    // The first terrain tile sits at the origin; Update later leapfrogs new tiles 2000 units
    // ahead.
    myT = (UnityEngine.GameObject) UnityEngine.Object.Instantiate((UnityEngine.Object) myTerrainArr[myTerrainTrack], new UnityEngine.Vector3(0, 0, 0), originalRotation);
    // This replaces the myCar prefab reference with the spawned instance; every later use of myCar
    // means the live car.
    myCar = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(myCarArr[track] as UnityEngine.GameObject, new UnityEngine.Vector3(992, 2, 18), originalRotation);
    myCar.rigidbody.collisionDetectionMode = UnityEngine.CollisionDetectionMode.ContinuousDynamic;
    myCar.tag = "myCar";
    // Wheels are looked up by name across the whole scene, so they must exist once the car has
    // been spawned, and the first active match is used.
    myWheel1 = UnityEngine.GameObject.Find("Right_Rear");
    myWheel2 = UnityEngine.GameObject.Find("Right_Front");
    myWheel3 = UnityEngine.GameObject.Find("Left_Rear");
    myWheel4 = UnityEngine.GameObject.Find("Left_Front");
    myCar.transform.Find("carBody").renderer.material.mainTexture = myTextureArr[track] as UnityEngine.Texture;
    // Starting from the car's spawn z means the first enemy car appears only after the car has
    // travelled more than diffSetting units.
    lastZPos = myCar.transform.position.z;
  }
  public virtual void instantiateMovingCar()
  {
  	// Example: with diffSetting 500 and lastZPos 18, nothing spawns until the car's z passes 518.
  	if (myCar.transform.position.z - lastZPos <= diffSetting)
  	{return;
  	}
  	// The integer overload gives a whole offset from -8 to 7, so enemies land at x 984 to 999.
  	float xOffset = UnityEngine.Random.Range(-8, 8);
  	float rand = UnityEngine.Random.Range(0, 100);
  	lastZPos = myCar.transform.position.z;
  	// rand is 0 to 99, so about 51 percent of spawns are enemyCar1 and the rest enemyCar2.
  	if (rand < 51)
  	{
  		UnityEngine.GameObject enemy1 = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(enemyCar1, new UnityEngine.Vector3(992 + xOffset, 0, myCar.transform.position.z + 250), originalRotation);
  		enemy1.tag = "enemyCar";
  		// Picks texture index 1 to 3, the eclipse textures other than the first one.
  		enemy1.transform.Find("carBody").renderer.material.mainTexture = myTextureArr[UnityEngine.Random.Range(1, 4)] as UnityEngine.Texture;
  		myObstacleArrList.Add(enemy1);
  		// Cars spawned at or right of x 992 are turned 180 degrees; moveAllObjects moves these
  		// more slowly than those on the left.
  		if (enemy1.transform.position.x >= 992)
  		{
  			enemy1.transform.Rotate(enemy1.transform.rotation.x, 180, enemy1.transform.rotation.z);
  		}
  	}
  	else
  	{
  		{
  			UnityEngine.GameObject enemy2 = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(enemyCar2, new UnityEngine.Vector3(992 + xOffset, 0.4f, myCar.transform.position.z + 250), originalRotation);
  			enemy2.tag = "enemyCar";
  			// Picks texture index 5 to 11, the truck textures other than the first one.
  			enemy2.transform.Find("carBody").renderer.material.mainTexture = myTextureArr[UnityEngine.Random.Range(5, 12)] as UnityEngine.Texture;
  			myObstacleArrList.Add(enemy2);
  			if (enemy2.transform.position.x >= 992)
  			{
  				enemy2.transform.Rotate(enemy2.transform.rotation.x, 180, enemy2.transform.rotation.z);
  			}
  		}
  	}
  }
  public virtual void instantiateStaticObj()
  {
  	// Only half of the calls spawn anything.
  	if (UnityEngine.Random.Range(0, 100) >= 50)
  	{return;
  	}
  	// Places one of obstacle2 to obstacle4 250 units ahead, on the x 1000 side or the x 984 side
  	// with even odds.
  	UnityEngine.GameObject e = UnityEngine.Random.Range(0, 100) < 50 ? ((UnityEngine.GameObject) UnityEngine.Object.Instantiate(myStaticObstacleArr[UnityEngine.Random.Range(1, 4)] as UnityEngine.GameObject, new UnityEngine.Vector3(1000, 1, myCar.transform.position.z + 250), originalRotation)) : ((UnityEngine.GameObject) UnityEngine.Object.Instantiate(myStaticObstacleArr[UnityEngine.Random.Range(1, 4)] as UnityEngine.GameObject, new UnityEngine.Vector3(984, 1, myCar.transform.position.z + 250), originalRotation));
  	// The enemyStand tag keeps moveAllObjects from moving this obstacle; it is only culled.
  	e.tag = "enemyStand";
  	myObstacleArrList.Add(e);
  	e.transform.Rotate(new UnityEngine.Vector3(0, UnityEngine.Random.Range(0, 360), 0));
  }
  public virtual void moveAllObjects()
  {
  	{
  		int i = 0;
  		while (i < myObstacleArrList.Count)
  		{
  			// Entries whose object has been destroyed compare equal to null and are skipped
  			// without being removed.
  			UnityEngine.GameObject obj = myObstacleArrList[i] as UnityEngine.GameObject;
  			if (obj != null)
  			{
  				if (obj.tag == "enemyCar")
  				{
  					// Enemy cars move in +z each frame: those at x 992 or more by speed/8, the
  					// others by speed/2; at speed 4 that is 0.5 and 2 units.
  					if (obj.transform.position.x >= 992)
  					{
  						obj.transform.position = new UnityEngine.Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z + (speed / 8));
  					}
  					else
  					{
  						obj.transform.position = new UnityEngine.Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z + (speed / 2));
  					}
  				}
  				// Anything more than 10 units behind the player car is destroyed; --i cancels the
  				// ++i below so the element that moved into slot i is not skipped.
  				if (obj.transform.position.z < myCar.transform.position.z - 10)
  				{
  					UnityEngine.Object.Destroy(obj);
  					myObstacleArrList.RemoveAt(i);
  					--i;
  				}
  			}
  			++i;
  		}
  	}
  }
  public virtual void handlePlayerCar()
  {
  	float axis = UnityEngine.Input.GetAxis("Horizontal");
  	if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
  	{
  		// On phones the tilt of the device replaces the keyboard axis, with its sign flipped.
  		axis = UnityEngine.Input.acceleration.x * -1;
  	}
  	myCar.transform.Rotate(0, -axis * rotateSpeed, 0);
  	// Clamps the y component of the rotation quaternion to between -0.3 and 0.3, which bounds how
  	// far the car can turn.
  	if (myCar.transform.rotation.y > 0.3f)
  	{
  		UnityEngine.Quaternion tempRot = myCar.transform.rotation;
  		tempRot.y = 0.3f;
  		myCar.transform.rotation = tempRot;
  	}
  	if (myCar.transform.rotation.y < -0.3f)
  	{
  		UnityEngine.Quaternion tempRot = myCar.transform.rotation;
  		tempRot.y = -0.3f;
  		myCar.transform.rotation = tempRot;
  	}
  	UnityEngine.Vector3 forward = myCar.transform.TransformDirection(UnityEngine.Vector3.forward);
  	float force = speed / 6;
  	// The car always gains the full speed in z, while sideways drift is the heading's x part times
  	// speed/6; at speed 6 with forward.x 0.3 that is 0.3 units per frame.
  	myCar.transform.position = new UnityEngine.Vector3(myCar.transform.position.x + forward.x * force, myCar.transform.position.y, myCar.transform.position.z + speed);
  	// Each wheel spins by the same angle, taken from myWheel1's rotation plus 20.
  	myWheel1.transform.Rotate(myWheel1.transform.rotation.x + 20, 0, 0);
  	myWheel2.transform.Rotate(myWheel1.transform.rotation.x + 20, 0, 0);
  	myWheel3.transform.Rotate(myWheel1.transform.rotation.x + 20, 0, 0);
  	myWheel4.transform.Rotate(myWheel1.transform.rotation.x + 20, 0, 0);
  	// Keeps the car between x 980.6 and 1001.4, the road edges.
  	if (myCar.transform.position.x < 980.5f)
  	{
  		UnityEngine.Vector3 v = myCar.transform.position;
  		v.x = 980.6f;
  		myCar.transform.position = v;
  	}
  	if (myCar.transform.position.x > 1001.5f)
  	{
  		UnityEngine.Vector3 v = myCar.transform.position;
  		v.x = 1001.4f;
  		myCar.transform.position = v;
  	}
  	// Within one unit of an edge, a heading still pointing outward is eased back by 0.03 per
  	// frame, and a heading that is almost straight is zeroed.
  	if (myCar.transform.position.x < 981)
  	{
  		if (myCar.transform.rotation.y < -0.01f)
  		{
  			UnityEngine.Quaternion v = myCar.transform.rotation;
  			v.y = myCar.transform.rotation.y + 0.03f;
  			myCar.transform.rotation = v;
  		}
  		else
  		{
  			if (myCar.transform.rotation.y < 0)
  			{
  				UnityEngine.Quaternion v = myCar.transform.rotation;
  				v.y = 0;
  				myCar.transform.rotation = v;
  			}
  		}
  	}
  	if (myCar.transform.position.x > 1001)
  	{
  		if (myCar.transform.rotation.y > 0.01f)
  		{
  			UnityEngine.Quaternion v = myCar.transform.rotation;
  			v.y = myCar.transform.rotation.y - 0.03f;
  			myCar.transform.rotation = v;
  		}
  		else
  		{
  			if (myCar.transform.rotation.y > 0)
  			{
  				UnityEngine.Quaternion v = myCar.transform.rotation;
  				v.y = 0;
  				myCar.transform.rotation = v;
  			}
  		}
  	}
  	// otherObj keeps its own x but tracks the car's height and stays 6 units ahead of it in z.
  	otherObj.position = new UnityEngine.Vector3(otherObj.position.x, myCar.transform.position.y, myCar.transform.position.z + 6);
  }
  public virtual void OnVideoFinished()
  {
  	// Resumes the music paused for the ad only when sound is on.
  	if (isSound == 1)
  	{
  		audio.Play();
  	}
  	UnityEngine.Debug.Log("Ad finished.");
  }
  public virtual void Update()
  {
  	// The difficulty step runs on every 1000th frame; at 4000 frames diffSetting has fallen from
  	// 500 to 300 and staticObjSetting from 220 to 180.
  	if (frameCount > 10)
  	{
  		if (UnityEngine.Input.GetMouseButtonDown(0))
  		{
  		}
  		if (UnityEngine.Input.GetMouseButtonUp(0))
  		{
  		}
  		if (frameCount % 1000 == 0)
  		{
  			if (diffSetting >= 300)
  			{
  				diffSetting -= 50;
  			}
  			if (staticObjSetting >= 170)
  			{
  				staticObjSetting -= 10;
  			}
  		}
  	}
  	if (isGameRunning)
  	{
  		++frameCount;
  		handlePlayerCar();
  		if (speed < maxSpeed)
  		{
  			// From 0, speed reaches the starting maxSpeed of 4 after 100 frames at 0.04 per frame.
  			speed += 0.04f;
  		}
  		else
  		{
  			if (speed > maxSpeed)
  			{
  				speed = maxSpeed;
  			}
  		}
  		if (frameCount % 1000 == 0)
  		{
  			// maxSpeed rises by 1 every 1000 frames and stops once it passes 9, so it tops out at
  			// 10.
  			if (maxSpeed <= 9)
  			{
  				maxSpeed += 1;
  			}
  		}
  		// myRun holds frameCount / 500, which is below frameCount, so once set the text refreshes
  		// on every running frame; at frame 750 it shows 1.5 Miles.
  		if (frameCount > myRun)
  		{
  			myRun = frameCount;
  			myRun /= 500;
  			myRunText.text = myRun + " Miles";
  		}
  	}
  	// This block runs on every game-over frame, but myRun is zeroed at its end, so the ad and
  	// sound fire once and later frames add 0 to totalRun.
  	if (isGameOver)
  	{
  		if (myRun != 0)
  		{
  			audio.Pause();
  			AdColony.ShowVideoAd();
  			if (isSound == 1)
  			{
  				audio.PlayOneShot(soundEffect2);
  			}
  		}
  		totalRun += myRun;
  		// A run equal to the stored best also overwrites it.
  		if (myRun >= UnityEngine.PlayerPrefs.GetFloat("myBestRun"))
  		{
  			UnityEngine.PlayerPrefs.SetFloat("myBestRun", myRun);
  			UnityEngine.Debug.Log("best run" + UnityEngine.PlayerPrefs.GetFloat("myBestRun"));
  		}
  		myRun = 0;
  		if (totalRun != UnityEngine.PlayerPrefs.GetFloat("totalRun"))
  		{
  			UnityEngine.PlayerPrefs.SetFloat("totalRun", totalRun);
  		}
  	}
  	if (!isGameOver)
  	{
  		// Enemy cars start only after 100 running frames, while the car is still speeding up.
  		if (frameCount > 100)
  		{
  			instantiateMovingCar();
  		}
  		// Obstacle attempts happen on frames that are multiples of staticObjSetting; frameCount >
  		// 1 skips frame 0.
  		if (frameCount % staticObjSetting == 0 && frameCount > 1)
  		{
  			instantiateStaticObj();
  		}
  		moveAllObjects();
  		// When the car is 1000 to 1200 units past the current tile, a new tile is spawned 2000
  		// ahead; myT then points to the new tile, so the window is not met again for that tile.
  		if (myCar.transform.position.z > myT.transform.position.z + 1000)
  		{
  			if (myCar.transform.position.z < myT.transform.position.z + 1200)
  			{
  				float tileZ = myT.transform.position.z;
  				myTold = myT;
  				myT = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(myTerrainArr[myTerrainTrack] as UnityEngine.GameObject, new UnityEngine.Vector3(0, 0, tileZ + 2000), originalRotation);
  			}
  		}
  		if (myTold != null)
  		{
  			// Example: for an old tile at z 0, the replacement is made at z 2000 and the old tile
  			// is destroyed once the car passes z 2800.
  			if (myCar.transform.position.z > myTold.transform.position.z + 2800)
  			{
  				UnityEngine.Object.Destroy(myTold);
  			}
  		}
  	}
  	else
  	{
  		// After a game over, otherObj sits at the car and turns one degree about its y axis each
  		// frame.
  		otherObj.transform.position = myCar.transform.position;
  		otherObj.transform.Rotate(0, 1, 0);
  	}
  }
  public virtual void OnGUI()
  {
  	if (!isGameRunning)
  	{
  		// The "null" argument is passed as the button's GUI style name.
  		if (UnityEngine.GUI.Button(new UnityEngine.Rect((xPos - (75 * myScale)), yPos, 150 * myScale, 40 * myScale), playBtnTexture, "null"))
  		{
  			if (isSound == 1)
  			{
  				audio.PlayOneShot(soundEffect1);
  			}
  			startGame();
  		}
  		// Opens a store page in the platform's browser or store app.
  		if (UnityEngine.GUI.Button(new UnityEngine.Rect(xPos - (75 * myScale), yPos * 1.5f, 150 * myScale, 40 * myScale), moreBtnTexture, "null"))
  		{
  			UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=LorvaFen");
  		}
  		if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 100, 150 * myScale, 150 * myScale), furiousBtnTexture, "null"))
  		{
  			UnityEngine.Application.OpenURL("market://details?id=com.LorvaFen.FuriousCarRacing");
  		}
  		UnityEngine.Texture bTexture = null;
  		if (isSound == 0)
  		{
  			bTexture = soundOffBtnTexture;
  		}
  		else
  		{
  			bTexture = soundOnBtnTexture;
  		}
  		if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 0, 54.8f * myScale, 51.2f * myScale), bTexture, "null"))
  		{
  			// The toggle goes by whether the music is actually playing, not by isSound, and saves
  			// the new choice as "true" or "false".
  			if (audio.isPlaying)
  			{
  				audio.Pause();
  				UnityEngine.PlayerPrefs.SetString("isSound", "false");
  				isSound = 0;
  			}
  			else
  			{
  				audio.Play();
  				UnityEngine.PlayerPrefs.SetString("isSound", "true");
  				isSound = 1;
  			}
  		}
  		UnityEngine.Debug.Log("myScale" + myScale + "   " + UnityEngine.Screen.height);
  		if (UnityEngine.GUI.Button(new UnityEngine.Rect((xPos - (200 * myScale)), yPos + (50 * myScale), 150 * myScale, 40 * myScale), carBtnTexture, "null"))
  		{
  			// Car and terrain choice happen in other scenes, which store the carTrack and
  			// TerrainTrack values that Awake reads.
  			UnityEngine.Application.LoadLevel("carSelect");
  		}
  		if (UnityEngine.GUI.Button(new UnityEngine.Rect((xPos + (50 * myScale)), yPos + (50 * myScale), 150 * myScale, 40 * myScale), terrainBtnTexture, "null"))
  		{
  			UnityEngine.Application.LoadLevel("TerrainSelect");
  		}
  	}
  	else
  	{
  		if (isSound == 1)
  		{
  			// While driving, a change-song button sits at the right edge: xPos * 2 is the screen
  			// width, minus one button width.
  			if (UnityEngine.GUI.Button(new UnityEngine.Rect((((xPos * 2) - 150 * myScale)), yPos + (70 * myScale), 150 * myScale, 40 * myScale), changeSongBtnTexture, "null"))
  			{
  				audio.clip = myBgMusicArr[UnityEngine.Random.Range(1, 7)] as UnityEngine.AudioClip;
  				audio.Play();
  			}
  		}
  	}
  }
  public virtual void resetGame()
  {
    // Restores the transform of the object holding this component, not the spawned car.
    transform.position = originalPosition;
    transform.rotation = originalRotation;
  }
  public virtual void Main()
  {
    // Fixes game time to 30 frames per second, so frame-based speeds and spawn intervals behave
    // the same on any device.
    UnityEngine.Time.captureFramerate = 30;
    // instantiateStaticObj reads indices 1 to 3 of this list, so the list needs all four entries
    // before the first obstacle spawn.
    myStaticObstacleArr.Add(obstacle1);
    myStaticObstacleArr.Add(obstacle2);
    myStaticObstacleArr.Add(obstacle3);
    myStaticObstacleArr.Add(obstacle4);
    // A sleep timeout of -1 keeps the screen from dimming during play.
    UnityEngine.Screen.sleepTimeout = -1;
  }
}
