using UnityEngine;
using System.Collections;
using System.Collections.Generic;


[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerFire : MonoBehaviour
{
	
	public GameObject zombie, JoystickBG, JoystickGameObj, touchPad;
	public GameObject metalEffect, concreteEffect, dirtEffect, bloodEffect;
	public  GameObject[] zombieCollection;
	Vector2 touchDeltaPosition;
	public object y;
	public object x;
	public float speed = 0.8f;
	public int zombiePower = 50, playerGunBurst = 30, DplayerGunBurst = 8, rlGunBurst = 1, timeReload, DtimeReload, DFireTime, countReload = 90, counterRL = 2;
	private int score, bestScore;
	public int zombieCollectionActive;
	// each zombie's own power, from zombiePower when it is first hit
	public Dictionary<Collider, int> zombiePowers = new Dictionary<Collider, int> ();
	[System.NonSerialized]
	public static float rotationSpeed = 130;
	public RaycastHit hit;
	public bool isLog=false;
	[System.NonSerialized]
	public static bool isSnipper = false, isPause = false;
	public bool isRL = false;
	public bool isReloadSec, isReloadDef, isReloadRL;
	[System.NonSerialized]
	public static bool isRocketFire = false;
	public bool istexFire = true, isAdsPause = true, collectionActivation, isDeathAds = true,isTrue=false;
	public Texture snipper;
	public GUIText uiText;
	public PlayerProperties SPlayerProperties;
	public AudioClip ReloadSound, FireSound, TTFireSound, EmptyBurstSound, RLFireSound, woodSound, metalSound, concreteSound;
	public AudioClip zombieDye1, zombieDye2, buttonClick, birdsAudio, crowAudio, windCrossing;
	public AnimationClip aniFire, aniReload, aniGetHit, hit1, hit2;
	float SW = Screen.width, SH = Screen.height;
	public GUISkin guiSkin;
	Texture texPause, texFire, texReload, targetPointer, texDReload, clockBG, clockFG, texBG, checkpointClear, texZombie, texPlayerBlood, levelEnds, gameOver, gamePause, texDifGun;
	public float clockFGMaxWidth, currentHealth;
	float startTime;
	int btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;
	public  GameObject cameraPos;
	public Vector3 cameraVec;
	public int WEAPON_TT = 1, WEAPON_GUN = 2, WEAPON_RL = 3, SelWeapon = 1;
	Rect rectFire;
	public int zombieactive1;
	public int zombieactive2, zombieactive3, zombieactive4, zombieactive5, zombieactive6, zombieactive7, zombieactive8, zombieactive9, zombieactive10, zombieactive11, zombieactive12, zombieactive13, zombieactive14, zombieactive15, zombieactive16, zombieactive17, zombieactive18, zombieactive19, zombieactive20, zombieactive21;
	public CharacterController character;
	public FirstPersonControl fpcScript;
    [System.NonSerialized]
	public static AndroidJavaClass pluginClassP;
    [System.NonSerialized]
    public static AndroidJavaObject jObjectP;
	private bool zombieActive;
	public bool isPlayBirdsAudio;
	public bool isPlayCrowAudio;
	public bool isPlayWindCrossingAudio;

	public virtual void loadDisplayAd ()
	{
	}
	public virtual void Start ()
	{

		pluginClassP = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		jObjectP = pluginClassP.GetStatic<AndroidJavaObject> ("currentActivity");
		Invoke ("ForBirdsAudio", 1);
		Invoke ("ForCrowAudio", 20);
		Invoke ("ForWindCrossingAudio", 9);

		SelWeapon = WEAPON_TT;
		rectFire = new Rect (SW - SH * 0.237f, SH - SH * 0.9f, SH * 0.216f, SH * 0.216f);
		SPlayerProperties.loadPlayerProperties ();
		loadResources ();
		bestScore = PlayerPrefs.GetInt ("bestScore");
		startTime = 10.0f;
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;
		btnHealthWidth = (int)(SH * 0.332f);
		btnHealthHeight = (int)(SH * 0.043f);
		btnHealthX = (int)(SH * 0.17f);
		btnHealthY = (int)(SH * 0.065f);
		guiSkin.customStyles [0].fontSize = (int)(SH * 0.035f);
		guiSkin.customStyles [1].fontSize = (int)(SH * 0.055f);
		guiSkin.customStyles [2].fontSize = (int)(SW * 0.05f);

		if (PlayerPrefs.GetString ("SoundOn") == "False")
			AudioListener.volume = 0; 
		else {
			PlayerPrefs.SetString ("SoundOn", "True");
			AudioListener.volume = 1.0f;
		}

	}

	public virtual void loadResources ()
	{
		texPause = (Texture)Resources.Load ("texPause", typeof(Texture));
		texFire = (Texture)Resources.Load ("texFire", typeof(Texture));
		texReload = (Texture)Resources.Load ("texReload", typeof(Texture));
		targetPointer = (Texture)Resources.Load ("targetPointer", typeof(Texture));
		texDReload = (Texture)Resources.Load ("texDReload", typeof(Texture));
		clockBG = (Texture)Resources.Load ("clockBG", typeof(Texture));
		clockFG = (Texture)Resources.Load ("clockFG", typeof(Texture));
		texBG = (Texture)Resources.Load ("texBG", typeof(Texture));
		checkpointClear = (Texture)Resources.Load ("texNextLevel", typeof(Texture));
		texZombie = (Texture)Resources.Load ("texZombie", typeof(Texture));
		texPlayerBlood = (Texture)Resources.Load ("texPlayerBlood", typeof(Texture));
		levelEnds = (Texture)Resources.Load ("levelends", typeof(Texture));
		gamePause = (Texture)Resources.Load ("game pause", typeof(Texture));
		gameOver = (Texture)Resources.Load ("game over", typeof(Texture));
		texDifGun = (Texture)Resources.Load ("texDifGun", typeof(Texture));

	}

	public virtual void Update ()
	{
		if (SPlayerProperties.GunTT.animation.isPlaying == false && SelWeapon == WEAPON_TT) {
			character.transform.position = new Vector3 (character.transform.position.x,
			                                           character.transform.position.y,
			                                           character.transform.position.z);
		}
		if (isPause == true) 
			return;
		if (PlayerProperties.playerHealth > 0) {

			
			if (isPlayBirdsAudio) {
				if (PlayerPrefs.GetString ("SoundOn") == "True")
					AudioSource.PlayClipAtPoint (birdsAudio, transform.position);
				isPlayBirdsAudio = false;
			}

			if (isPlayCrowAudio) {
				if (PlayerPrefs.GetString ("SoundOn") == "True")
					AudioSource.PlayClipAtPoint (crowAudio, transform.position);
				isPlayCrowAudio = false;
			}

			if (isPlayWindCrossingAudio) {
				if (PlayerPrefs.GetString ("SoundOn") == "True")
					AudioSource.PlayClipAtPoint (windCrossing, transform.position);
				isPlayWindCrossingAudio = false;
			}
		}

		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive1==0)
		{
			print("zombies activated 1");
			zombieCollection[1].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 1;
			print("level 1");
			zombieactive1 = 1;

		}
		
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive2==0) 
		{
			print("zombies activated");
			zombieCollection[2].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive =2;
			print("level 2");
			zombieactive2 = 1;
			
		}


		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive3==0) 
		{
			print("zombies activated");
			zombieCollection[3].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive =3;
			print("level 3");
			zombieactive3 = 1;
			
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive4==0)
		{
			print("zombies activated");
			zombieCollection[4].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 4;
			zombieactive4 = 1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive5==0)
		{
			print("zombies activated");
			zombieCollection[5].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 5;
			zombieactive5 =1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive6==0)
		{
			print("zombies activated");
			zombieCollection[6].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 6;
			zombieactive6 = 1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive7==0)
		{
			print("zombies activated");
			zombieCollection[7].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 7;
			zombieactive7 = 1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive8==0)
		{
			print("zombies activated");
			zombieCollection[8].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 8;
			zombieactive8 = 1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive9 == 0)
		{
			print("zombies activated");
			zombieCollection[9].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 9;
			zombieactive9 = 1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive10==0)
		{
			print("zombies activated");
			zombieCollection[10].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 10;
			zombieactive10 = 1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive11==0)
		{
			print("zombies activated");
			zombieCollection[11].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 11;
			zombieactive11 = 1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive12==0)
		{
			print("zombies activated");
			zombieCollection[12].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 12;
			zombieactive12 = 1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive13==0)
		{
			print("zombies activated");
			zombieCollection[13].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 13;
			zombieactive13 = 1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive14==0)
		{
			print("zombies activated");
			zombieCollection[14].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 14;
			zombieactive14 = 1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive15==0)
		{
			print("zombies activated");
			zombieCollection[15].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 15;
			zombieactive15 = 1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive16==0)
		{
			print("zombies activated");
			zombieCollection[16].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 16;
			zombieactive16 = 1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive17==0)
		{
			print("zombies activated");
			zombieCollection[17].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 17;
			zombieactive17 = 1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive18==0)
		{
			print("zombies activated");
			zombieCollection[18].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 18;
			zombieactive18 = 1;
		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive19==0)
		{
			print("zombies activated");
			zombieCollection[19].SetActive(true);
			collectionActivation = false;
			zombieCollectionActive = 19;
			zombieactive19 = 1;
		}
	}

	public virtual void OnGUI ()
	{
		GUI.skin = guiSkin;
		guiSkin.customStyles [2].fontSize = Screen.width / 40;
		guiSkin.customStyles [3].fontSize = Screen.width / 10;

		GUI.Label (new Rect (SH * 0.03f, SH * 0.16f, SH * 0.2f, SH * 0.2f), "Score : " + score, guiSkin.customStyles [2]);
		GUI.Label (new Rect (SH * 0.03f, SH * 0.21f, SH * 0.2f, SH * 0.2f), "Best    : " + PlayerPrefs.GetInt ("bestScore"), guiSkin.customStyles [2]);
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 )
			{

			if(zombieActive==false)
			{
			 print("Inside method");
			 Invoke("ActivateNextZombiesCollection",21);
			 zombieActive=true;
			}
			GUI.DrawTexture (new Rect (SH * 0.6f, SH * 0.05f, SH * 0.5f, SH * 0.1f), checkpointClear);

		}
		if (PlayerProperties.playerHealth > 0)
			GUI.DrawTexture (new Rect (SW / 2 - targetPointer.width / 3.7f, SH / 2 - targetPointer.height / 3.4f, targetPointer.width / 2, targetPointer.height / 2), targetPointer);
		if (PlayerProperties.playerHealth <= 0) {

			fpcScript.enabled=false;
			JoystickBG.SetActive(false);
			JoystickGameObj.SetActive(false);
			touchPad.SetActive(false);

			if (isDeathAds)
				isDeathAds = false;

			if (score > bestScore) {
				bestScore = score;
				PlayerPrefs.SetInt ("bestScore", bestScore);
				PlayerPrefs.Save ();
			} 
			GUI.DrawTexture (new Rect (0, 0, SW, SH), texBG);
			GUI.DrawTexture (new Rect (SW * 0.25f, SH * 0.2f, SW * 0.5f, SH * 0.2f), gameOver);

			if (GUI.Button (new Rect (SW * 0.2f, SH * 0.4f, SH * 0.4f, SH * 0.16f), "",
			               guiSkin.customStyles [5])) {
				if (PlayerPrefs.GetString ("SoundOn") == "True")
					audio.PlayOneShot (buttonClick, 2);
				StartCoroutine (Load ());

				isPause = false;
				
				Application.LoadLevel (1);
				addsmyall.addCallAll ();
				
			}
			if (GUI.Button (new Rect (SW * 0.55f, SH * 0.4f, SH * 0.4f, SH * 0.16f), "", guiSkin.customStyles [6])) {
				if (PlayerPrefs.GetString ("SoundOn") == "True")
					audio.PlayOneShot (buttonClick, 2);
				StartCoroutine (Load ());

				Application.LoadLevel (0);
				addsmyall.addCallAll ();
				jObjectP.Call("hideInMobi");

			}
		}
		float newHealth;
		if (PlayerProperties.playerHealth == 1000) {
			newHealth = currentHealth / 100 * btnHealthWidth / 1.23f;
		} else {
			currentHealth = PlayerProperties.playerHealth;
			newHealth = currentHealth / 1000 * btnHealthWidth / 1.23f;
		}
		GUI.DrawTexture (new Rect (SH * 0.21f, btnHealthY + (btnHealthY * 0.55f) , newHealth, btnHealthHeight - btnHealthHeight * 1.6f), clockFG);
		GUI.DrawTexture (new Rect (btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
		
		
		if (isPause == false && PlayerProperties.playerHealth > 0)
			DrawGamePlayGUI ();
		if (isPause && PlayerProperties.playerHealth>0)
			DrawPauseDialog ();
		
	}

	public virtual void DrawPauseDialog ()
	{
		fpcScript.enabled=false;
		JoystickBG.SetActive(false);
		JoystickGameObj.SetActive(false);
		touchPad.SetActive(false);
		guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
		guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
		guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth * 0.1f;
		guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;
		GUI.DrawTexture (new Rect (SW * 0.25f, SH * 0.2f, SW * 0.5f, SH * 0.2f), gamePause);
		if (GUI.Button (new Rect (SW * 0.07f, SH * 0.4f, SH * 0.4f, SH * 0.16f), "", guiSkin.customStyles [4])) {
			print ("Resume");
			if (PlayerPrefs.GetString ("SoundOn") == "True")
				AudioListener.volume = 1;
			if (PlayerPrefs.GetString ("SoundOn") == "True")
				audio.PlayOneShot (buttonClick, 2);
		
			isPause = false;
			isAdsPause=true;

		}
		if (GUI.Button (new Rect (SW * 0.37f, SH * 0.4f, SH * 0.4f, SH * 0.16f), "", guiSkin.customStyles [5])) {
			
			if (PlayerPrefs.GetString ("SoundOn") == "True")
				AudioListener.volume = 1;
			if (PlayerPrefs.GetString ("SoundOn") == "True")
				audio.PlayOneShot (buttonClick, 2);
			StartCoroutine (Load ());
			
			isPause = false;
			
			print ("Restart");
			Application.LoadLevel (Application.loadedLevel);
			
			addsmyall.addCallAll ();
			isAdsPause=true;

		}
		
		if (GUI.Button (new Rect (SW * 0.67f, SH * 0.4f, SH * 0.4f, SH * 0.16f), "", guiSkin.customStyles [6])) {
			audio.PlayOneShot (buttonClick, 2);
			if (PlayerPrefs.GetString ("SoundOn") == "True")
				AudioListener.volume = 1;
			
			StartCoroutine (Load ());

			isPause = false;
			
			Application.LoadLevel (0);
			addsmyall.addCallAll ();
			isAdsPause=true;
			
		}
	}
	
	public virtual void DrawGamePlayGUI ()
	{
	fpcScript.enabled=true;
	JoystickBG.SetActive(true);
	JoystickGameObj.SetActive(true);
	touchPad.SetActive(true);
		GUI.Label (new Rect (SH * 0.03f, SH * 0.27f, SH * 0.23f, SH * 0.116f), texDifGun, guiSkin.customStyles [0]);
		
		GUI.Label (new Rect (SH * 0.12f, SH * 0.32f, SH * 0.25f, SH * 0.25f), DplayerGunBurst + " / ∞",guiSkin.customStyles[1]);

		for (int i = 0; i < Input.touchCount; i++) {
			if (rectFire.Contains (Input.GetTouch (i).position) && Input.touchCount > 0) {
				istexFire = false;
				if (SelWeapon == WEAPON_TT && DtimeReload >= 0 && DplayerGunBurst > 0 && SPlayerProperties.GunTT.animation.isPlaying == false)
					CameraJerk ();
				if (istexFire == false) {
					istexFire = true;
					GUI.DrawTexture (new Rect (SW - SH * 0.237f-5, SH * 0.7f-5, SH * 0.236f, SH * 0.236f), texFire);
				} else {
					GUI.DrawTexture (new Rect (SW - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);
				}
				
			}
		}
		
		if (istexFire == false) {
			istexFire = true;
			GUI.DrawTexture (new Rect (SW - SH * 0.237f-5, SH * 0.7f-5, SH * 0.236f, SH * 0.236f), texFire);
			} else {
				GUI.DrawTexture (new Rect (SW - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);
			}
	
		if (PlayerProperties.playerHealth > 0)
			if (GUI.Button (new Rect (SW * 0.02f, SH * 0.04f, SH * 0.108f, SH * 0.108f), texPause, guiSkin.customStyles [0]) || Input.GetKeyDown (KeyCode.Escape)) {
				if (PlayerPrefs.GetString ("SoundOn") == "True")
					audio.PlayOneShot (buttonClick, 2);
				isPause = true;
				AudioListener.volume = 0;
				if (isAdsPause)
					isAdsPause=false;

		}
		if (zombieCollection[zombieCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && zombieCollection[zombieCollectionActive].activeSelf && collectionActivation==true && zombieactive20==0)
		{

			if(isTrue)
				GUI.DrawTexture (new Rect (SW * 0.2f, SH * 0.2f, SW * 0.6f, SH * 0.6f), levelEnds);
			if (GUI.Button (new Rect (SW * 0.2f, SH * 0.4f, SH * 0.4f, SH * 0.16f), "",
			               guiSkin.customStyles [5])) {
				if (PlayerPrefs.GetString ("SoundOn") == "True")
					audio.PlayOneShot (buttonClick, 2);
				StartCoroutine (Load ());

				isPause = false;
				
				Application.LoadLevel (1);
				addsmyall.addCallAll ();
				
			}
			if (GUI.Button (new Rect (SW * 0.55f, SH * 0.4f, SH * 0.4f, SH * 0.16f), "", guiSkin.customStyles [6])) {
				if (PlayerPrefs.GetString ("SoundOn") == "True")
					audio.PlayOneShot (buttonClick, 2);
				StartCoroutine (Load ());

				Application.LoadLevel (0);
				addsmyall.addCallAll ();
				jObjectP.Call("hideInMobi");

			}
		}
		
	}
	
	public virtual void CameraJerk ()
	{
	if (SelWeapon == WEAPON_TT) {
			DFireTime = (int)(Time.time + 0.5f);
			if (DplayerGunBurst > 0) {

				SPlayerProperties.GunTT.animation.Play ("TTFire");
				AudioSource.PlayClipAtPoint (TTFireSound, transform.position);
				checkHit ();
				character.transform.position = new Vector3 (character.transform.position.x,
				                                            transform.position.y,
				                                            character.transform.position.z);
				DplayerGunBurst--;
				if (DplayerGunBurst <= 0)
					ReloadWeapon ();


			}
		}
		
	}
	
	public virtual void ReloadWeapon ()
	{
		if (SelWeapon == WEAPON_TT) {

			SPlayerProperties.GunTT.animation.Play ("TTReload");
			DplayerGunBurst = 8;

				
			}
		}
	
	
	public virtual void checkHit ()
	{
		Ray ray = Camera.main.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));
		if (Physics.Raycast (ray, out hit)) {
			
			Debug.DrawLine (transform.position, hit.point, Color.red);
			print (hit.collider.tag);

			if (hit.collider.tag == "Zombie") {
				HitZombie ();
			} else if (hit.collider.tag == "Metal") {
				GameObject metalClone = (GameObject)Instantiate (metalEffect, hit.point, transform.rotation);	
				Destroy (metalClone, 1);
				AudioSource.PlayClipAtPoint (metalSound, transform.position);
			} else if (hit.collider.tag == "Concrete") {
				GameObject concreteClone =(GameObject)Instantiate (concreteEffect, hit.point, transform.rotation);
				Destroy (concreteClone, 0.7f);
				AudioSource.PlayClipAtPoint (concreteSound, transform.position);
			} else if (hit.collider.tag == "Dirt") {
				GameObject dirtClone = (GameObject)Instantiate (dirtEffect, hit.point, transform.rotation);
				Destroy (dirtClone, 1);
			}else if (hit.collider.tag == "Health") {
				PlayerProperties.playerHealth=999.9999f;
				hit.collider.gameObject.SetActive(false);

			}
			
		}
		
	}
	public virtual void HitZombie ()
	{
		GameObject bloodClone = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
		Destroy (bloodClone, 0.5f);
		int power;
		zombiePowers [hit.collider] = (zombiePowers.TryGetValue (hit.collider, out power) ? power : zombiePower) - 2;
		// for multiple life zombie 
		if (zombiePowers [hit.collider] == 0) {
			hit.collider.enabled = false;
			score += 10;

			//play zombie dye animation here
			int randomDyeAni = Random.Range (0, 2);
			if (randomDyeAni == 1) {	// falling Back
				audio.PlayOneShot (zombieDye1,2);
				hit.collider.gameObject.animation ["fallBack"].layer = 3;
				hit.collider.gameObject.animation.Play ("fallBack");
				hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezePositionX |
					RigidbodyConstraints.FreezePositionY |
						RigidbodyConstraints.FreezePositionZ |
						RigidbodyConstraints.FreezeRotationX |
						RigidbodyConstraints.FreezeRotationY |
						RigidbodyConstraints.FreezeRotationZ;
			} else {	//  falling forward
				audio.PlayOneShot (zombieDye2,2);
				hit.collider.gameObject.animation ["fallToFace"].layer = 4;
				hit.collider.gameObject.animation.Play ("fallToFace");
				hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezePositionX |
					RigidbodyConstraints.FreezePositionY |
						RigidbodyConstraints.FreezePositionZ |
						RigidbodyConstraints.FreezeRotationX |
						RigidbodyConstraints.FreezeRotationY |
						RigidbodyConstraints.FreezeRotationZ;

			}
			Destroy (hit.collider.gameObject, 2.0f);
			zombiePower = 4;
		}
	}

	public virtual void ActivateNextZombiesCollection ()
	{
		collectionActivation = true;
		zombieActive = false;
	}
	
	public virtual void ForBirdsAudio ()
	{
		isPlayBirdsAudio = true;
		Invoke ("ForBirdsAudio", 15);
	}
	
	public virtual void ForCrowAudio ()
	{
		isPlayCrowAudio = true;
		Invoke ("ForCrowAudio", 20);
	}
	
	public virtual void ForWindCrossingAudio ()
	{
		isPlayWindCrossingAudio = true;
		Invoke ("ForWindCrossingAudio", 9);
	}

	public virtual IEnumerator Load ()
	{
		#if UNITY_ANDROID
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		#endif
		
		yield return new WaitForSeconds (0);

	}
}
