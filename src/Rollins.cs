/*
 * Controls the player ball. Each frame it works out the ground state, grows the ball if a growth
 * effect is running, reads input to push and jump the ball (or faces lookAtTarget during a
 * cutscene), and checks for a fall below deadHeight. Trigger components call the public begin/end
 * methods to switch bowling and powerups on and off, and endPowerups restores values captured in
 * Start. OnGUI draws the pause menu, the game over menu and the lives counter through
 * LevelController.
 */
using UnityEngine;

[System.Serializable]
public enum GroundState {Ground, Air, Rails};

[System.Serializable]
public class Rollins : MonoBehaviour {
		
	public Transform initialSpawn;
	public Transform midwaySpawn;
	public Transform mainCamera;
	
	public Font font;
	public Font bigFont;
	public Texture2D rollinsIcon;

	public float rollForce = 1f;
	public float jumpVelocity = 1f;
	public float extraJumpVelocity = 1f;
	public float extraJumpTime = 0.8f;
	public float deadHeight = -10f;
	public float onGroundDistance = 2f;
	public float extraGravity = 0.5f;
	
	public int lives = 2;
	
	private Transform lookAtTarget;
	
	private GameObject levelCont;
	private GameObject extraLifeDisplay;
		
	/// <summary>
	/// Seconds left in which holding jump still adds upward velocity. A jump sets it to
	/// extraJumpTime, and it counts down to 0.
	/// </summary>
	private float jumpCount = 0f;
	
	public bool midwayReached = false;
	private bool bowling = false;
	public GroundState grounded = GroundState.Air;
	private bool leftGround;
	private bool landed;
	private bool railChange = false;
	private bool cutscene = false;
	private bool dead = false;
	private bool gameover = false;
	private bool isAndroid = false;
	/// <summary>
	/// The time scale captured in Start. Pausing sets Time.timeScale to 0, so unPause restores this
	/// value.
	/// </summary>
	private float timeScale;
	private bool paused = false;
	/// <summary>
	/// Nothing in this file assigns menu, so it stays 0 and Main Menu loads scene index 0.
	/// </summary>
	private int menu;
	
	/// <summary>
	/// The starting x scale, used as a uniform scale. Growth aims for twice this value and
	/// endPowerups snaps back to it.
	/// </summary>
	private float sizeScale;
	
	/// <summary>
	/// Together with the fields below, these values are captured in Start so that becomeMidway and
	/// endPowerups can restore the starting values.
	/// </summary>
	private int initialLives;
	private float initialGravity;
	private float initialMass;
	private float initialJumpVelocity;
	private float initialExtraJumpVelocity;
	
	private bool levelBeat = false;
	
	private bool fastBowl = false;
	private bool highJump = false;
	private bool jumpless = false;
	private bool bigBowl = false;
	private bool growing = false;
	
	public void Start () {
		isAndroid = Application.platform == RuntimePlatform.Android;
		timeScale = Time.timeScale;
		sizeScale = transform.localScale.x;
		initialLives = lives;
		initialGravity = extraGravity;
		initialMass = rigidbody.mass;
		initialJumpVelocity = jumpVelocity;
		initialExtraJumpVelocity = extraJumpVelocity;
		levelCont = GameObject.Find("Level Controller");
		extraLifeDisplay = GameObject.Find("Extra Life Display");
	}
	
	/// <summary>
	/// Ground detection runs first so that leftGround, landed and railChange hold this frame's
	/// changes when handleInput passes them to manageBowlingSounds.
	/// </summary>
	public void Update () {
		handleGroundChange();
		handleEffects();
		if(!cutscene)
			handleInput ();
		else
			transform.LookAt(lookAtTarget);
		checkForDeath();
	}
	
	public void OnGUI(){
		// Rects below are laid out in Menu.nativeX by Menu.nativeY space, and this matrix
		// stretches that space to the real screen size.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width/Menu.nativeX, Screen.height/Menu.nativeY, 1));
		GUI.skin.font = font;
		if(paused){
			if(GUI.Button(new Rect(Menu.nativeX/2 - 250, Menu.nativeY/2 - 200, 500, 100), "Continue")){
				unPause();
			}
			if (GUI.Button(new Rect(Menu.nativeX/2 - 250, Menu.nativeY/2 - 50, 500, 100), "Restart Frame")){
				// Time.timeScale is global and stays set across scene loads, so the game is
				// unpaused before the reload.
				unPause();
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(Menu.nativeX/2 - 250, Menu.nativeY/2 + 100, 500, 100), "Main Menu")){
				unPause();
				Application.LoadLevel(menu);
			}
		}
		if(gameover){
			GUI.skin.font = bigFont;
			((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(Menu.nativeX/2 - 190, Menu.nativeY/2 - 200, 380, 100), "Gutterball", GUI.color);
			GUI.skin.font = font;
			if (GUI.Button(new Rect(Menu.nativeX/2 - 250, Menu.nativeY/2 - 50, 500, 100), "Restart Frame"))
				Application.LoadLevel(Application.loadedLevel);
			if (GUI.Button(new Rect(Menu.nativeX/2 - 250, Menu.nativeY/2 + 100, 500, 100), "Main Menu"))
				Application.LoadLevel(menu);
		}
		GUI.Label (new Rect(10, 10, 80, 80), rollinsIcon);
		string s = lives.ToString();
		// Once the game is over, the counter shows "-" instead of a number.
		if(gameover) s = "-";
		((LevelController)levelCont.GetComponent(typeof(LevelController))).outlineText(new Rect(65, 44, 100,50), s, Color.white);
	}
	
	/// <summary>
	/// The three flags mark changes that last one frame and are cleared on every call. For example,
	/// Ground to Air sets leftGround, Air to Rails sets landed, and Rails to Ground sets
	/// railChange.
	/// </summary>
	private void handleGroundChange(){
		leftGround = false;
		landed = false;
		railChange = false;
		GroundState newState = onGround();
		if(grounded != GroundState.Air && newState == GroundState.Air)
			leftGround = true;
		if(grounded == GroundState.Air && newState != GroundState.Air)
			landed = true;
		if((grounded == GroundState.Rails && newState == GroundState.Ground) || (grounded == GroundState.Ground && newState == GroundState.Rails))
			railChange = true;
		grounded = newState;
	}
	
	private void handleEffects(){
		if(growing){
			float finalSize = sizeScale*2;
			// Lerp never quite reaches the target, so growth stops once x is within 1% of double the
			// starting scale and is then snapped to it.
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(finalSize,finalSize,finalSize), 1f*Time.deltaTime);
			if(transform.localScale.x > finalSize*0.99f){
				transform.localScale = new Vector3(finalSize,finalSize,finalSize);
				growing = false;
			}
		}
	}
	
	private void pause(){
		Time.timeScale = 0;
		paused = true;
		((LevelController)GameObject.Find("Level Controller").GetComponent(typeof(LevelController))).displayTitle();
		// Time.timeScale 0 freezes physics but not audio, so bowling sounds are stopped here and
		// restarted by unPause.
		if(bowling) stopBowlingSounds ();
	}
	
	private void unPause(){
		Time.timeScale = timeScale;
		paused = false;
		((LevelController)GameObject.Find("Level Controller").GetComponent(typeof(LevelController))).hideTitle();
		if(bowling) startBowlingSounds ();
	}
	
	private void handleInput(){
		// Pressing pause while paused unpauses and carries on with input in the same frame.
		// Pausing returns at once so no force is applied.
		if(getPauseDown()){
			if(paused) unPause();
			else{
				pause();
				return;
			}
		}
		// Worked example: h = 0.5, bowling with fastBowl, airborne, extraGravity 0.5 and rollForce
		// 1 give the force (0.5, -0.5, 2) times deltaTime.
		float h = Input.GetAxis("Horizontal");
		int v = 0;
		if(bowling){
			v = 1;
			manageBowlingSounds();
			if(fastBowl) v = 2;
		}
		Vector3 move = new Vector3(h, 0, v);
		if(grounded != GroundState.Ground) move.y = -extraGravity;
		move = move*rollForce;
		// A jump needs solid Ground (not Rails) and an expired jumpCount. Only a non-jumpless jump
		// starts bowling; a jumpless press plays a sound instead.
		if(getJumpDown() && grounded == GroundState.Ground && jumpCount <= 0){
			if(!jumpless){	
				jumpCount = extraJumpTime;
				Vector3 velocity = rigidbody.velocity;
				velocity.y += jumpVelocity;
				rigidbody.velocity = velocity;
				if(!bowling) beginBowling ();
				if(highJump)
					((AudioSource)GetComponents (typeof(AudioSource))[5]).Play();
			}else{
				((AudioSource)GetComponents (typeof(AudioSource))[3]).Play();
			}
		}
		// Holding jump adds extraJumpVelocity per second. With extraJumpVelocity 1 and
		// extraJumpTime 0.8, this adds at most 0.8 extra upward velocity.
		if(getJump() && jumpCount > 0 && !jumpless){
			Vector3 velocity = rigidbody.velocity;
			velocity.y += extraJumpVelocity*Time.deltaTime;
			rigidbody.velocity = velocity;
		}
		if(jumpCount > 0){
			jumpCount -= Time.deltaTime;
			// Clamping at 0 lets the jumpCount <= 0 test pass on the next jump.
			if(jumpCount < 0) jumpCount = 0;
		}
		// The up key gives a fixed 5 units of upward velocity and starts bowling, whatever the
		// ground state.
		if(Input.GetKeyDown("up") && !bowling){
			Vector3 velocity = rigidbody.velocity;
			velocity.y += 5;
			rigidbody.velocity = velocity;
			beginBowling();
		}
		move = move*Time.deltaTime;
		rigidbody.AddForce(move);
	}
	
	private bool getJump(){
		bool value;
		// A touch that is held still or moving counts as holding jump.
		if(isAndroid){
			// On Android these read touch 0 only while a finger is down.
			value = Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Stationary;
			if(!value) value = Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved;
		}else{
			value = Input.GetKey ("left shift");
			if(!value) value = Input.GetKey ("right shift");
			if(!value) value = Input.GetKey ("space");
		}
		return value;
	}
	
	/// <summary>
	/// True only on the frame a key is pressed or a touch begins, so holding does not jump again.
	/// </summary>
	private bool getJumpDown(){
		bool value;
		if(isAndroid)
			value = Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began;
		else{
			value = Input.GetKeyDown("left shift");
			if(!value) value = Input.GetKeyDown ("right shift");
			if(!value) value = Input.GetKeyDown ("space");
		}
		return value;
	}
	
	private bool getPauseDown(){
		bool value = Input.GetKeyDown ("return");
		if(!value) value = Input.GetKeyDown ("escape");
		return value;
	}
	
	private void checkForDeath(){
		// The dead flag stops the respawn from being scheduled again on every frame while the ball
		// stays below deadHeight.
		if(transform.position.y < deadHeight && !dead){
			((AudioSource)GetComponents (typeof(AudioSource))[2]).Play();
			Invoke ("respawn", 5);
			dead = true;
			((CameraScript)mainCamera.GetComponent("CameraScript")).fadeOut();
		}
	}
	
	/// <summary>
	/// Velocity is zeroed, and bowling and powerups are ended, before the ball is moved. The midway
	/// spawn is raised 3 units. Lives drop after the move: starting at 2, the third fall takes
	/// lives to -1 and triggers game over.
	/// </summary>
	public void respawn(){
		standStill();
		endBowling();
		dead = false;
		if(midwayReached){
			transform.position = midwaySpawn.position;
			Vector3 position = transform.position;
			position.y = position.y + 3;
			transform.position = position;
		}
		else
			transform.position = initialSpawn.position;
		((CameraScript)mainCamera.GetComponent("CameraScript")).endFall();
		resetMovingPlatforms();
		lives--;
		if(lives < 0) makeGameOver ();
	}
	
	public void resetMovingPlatforms(){
		// Assumes that every object tagged movingFloor has a MovingPlatform component.
		GameObject[] platforms = GameObject.FindGameObjectsWithTag("movingFloor");
		for(int i = 0; i < platforms.Length; i++)
			((MovingPlatform)platforms[i].GetComponent("MovingPlatform")).restart();
	}
	
	public void makeGameOver(){
		lives = 0;
		// After beatLevel has run, this only sets lives to 0 and shows no game over.
		if(!levelBeat){
			gameover = true;
			((AudioSource)GetComponents(typeof(AudioSource))[4]).Play();
			startCutscene();
		}
	}
	
	public void oneup(){
		((DisplayOverHead)extraLifeDisplay.GetComponent(typeof(DisplayOverHead))).showObject();
		lives++;
	}
	
	private void standStill(){
		rigidbody.velocity = new Vector3(0f,0f,0f);
	}
	
	public void becomeMidway(){
		midwayReached = true;
		// Refills lives up to the starting count and never lowers them. With a starting count of
		// 2, a count of 0 becomes 2 and a count of 3 stays 3.
		if(lives < initialLives)
			lives = initialLives;
	}
	
	public void beginBowling(){
		bowling = true;
	}
	
	public bool isBowling(){
		return bowling;
	}
	
	public void endBowling(){
		bowling = false;
		endPowerups();
		stopBowlingSounds();
	}
	
	public void beginFastBowling(){
		// The sounds are restarted so that startBowlingSounds picks the 1.2 pitch.
		stopBowlingSounds();
		fastBowl = true;
		startBowlingSounds();
	}
	
	public void beginHighJump(){
		highJump = true;
		((PowerupEffect)GameObject.Find ("Yellow Smoke").GetComponent(typeof(PowerupEffect))).enableSmoke();
		// Each call doubles both values from their current amount, and endPowerups puts back the
		// values from Start.
		jumpVelocity *= 2;
		extraJumpVelocity *= 2;
	}
	
	public void beginJumpless(){
		jumpless = true;
		((PowerupEffect)GameObject.Find ("Black Smoke").GetComponent(typeof(PowerupEffect))).enableSmoke();
	}
	
	/// <summary>
	/// Doubles the ground ray length, adds 4 upward velocity and raises extraGravity by half (0.5
	/// becomes 0.75). handleEffects then grows the ball toward double size.
	/// </summary>
	public void beginBigBowling(){
		bigBowl = true;
		growing = true;
		onGroundDistance *= 2;
		Vector3 velocity = rigidbody.velocity;
		velocity.y += 4;
		rigidbody.velocity = velocity;
		extraGravity += extraGravity/2;
	}
	
	public void endPowerups(){
		stopBowlingSounds();
		if(bigBowl){
			transform.localScale = new Vector3(sizeScale,sizeScale,sizeScale);
			// Halving undoes the doubling from beginBigBowling.
			onGroundDistance /= 2;
			extraGravity = initialGravity;
			growing = false;
		}
		if(jumpless)
			((PowerupEffect)GameObject.Find ("Black Smoke").GetComponent(typeof(PowerupEffect))).disableSmoke();
		if(highJump){
			jumpVelocity = initialJumpVelocity;
			extraJumpVelocity = initialExtraJumpVelocity;
			((PowerupEffect)GameObject.Find ("Yellow Smoke").GetComponent(typeof(PowerupEffect))).disableSmoke();
		}
		fastBowl = false;
		highJump = false;
		bigBowl = false;
		jumpless = false;
		// Sounds restart only while bowling, so the pitch returns to its non-fast value.
		if(bowling) startBowlingSounds ();
	}
	
	public bool hasPowerups(){
		return fastBowl || highJump || bigBowl || jumpless;
	}
	
	/// <summary>
	/// A hit from the centre ray means Ground. On a miss the result is Air, except for a big ball
	/// whose side rays, 1.5 units left and right, both hit. That ball is straddling something and
	/// counts as Rails.
	/// </summary>
	private GroundState onGround(){
		if(!Physics.Raycast (transform.position, new Vector3(0,-1,0), onGroundDistance)){
			if(!bigBowl){
				return GroundState.Air;
			}else{
				if(!Physics.Raycast(transform.position+new Vector3(1.5f,0,0), new Vector3(0,-1,0), onGroundDistance)
					|| !Physics.Raycast(transform.position+new Vector3(-1.5f,0,0), new Vector3(0,-1,0), onGroundDistance)){
					return GroundState.Air;
				}
			}
			return GroundState.Rails;
		}else{
			return GroundState.Ground;
		}
	}
	
	private void stopBowlingSounds(){
		audio.Stop();
		((AudioSource)GetComponents(typeof(AudioSource))[1]).Stop();
	}
	
	/// <summary>
	/// Pitch follows the ground state: no sound in the air, 1 on ground, 1.2 on ground with
	/// fastBowl, and 2 on rails. audio and component 1 are always set together.
	/// </summary>
	private void startBowlingSounds(){
		if(grounded == GroundState.Air) return;
		if(fastBowl && grounded == GroundState.Ground){
			audio.pitch = 1.2f;
			((AudioSource)GetComponents(typeof(AudioSource))[1]).pitch = 1.2f;
		}else if(grounded == GroundState.Ground){
			audio.pitch = 1f;
			((AudioSource)GetComponents(typeof(AudioSource))[1]).pitch = 1f;
		}else{
			audio.pitch = 2f;
			((AudioSource)GetComponents(typeof(AudioSource))[1]).pitch = 2f;
		}
		audio.Play();
		((AudioSource)GetComponents(typeof(AudioSource))[1]).Play();
	}
	
	private void manageBowlingSounds(){
		if(leftGround) stopBowlingSounds();
		if(landed) startBowlingSounds();
		// Restarting picks up the pitch for the new surface.
		if(railChange){
			stopBowlingSounds();
			startBowlingSounds();
		}
	}
	
	public void teleport(Transform destination){
		transform.position = destination.position;
		((CameraScript)mainCamera.GetComponent("CameraScript")).Reposition ();
	}
	
	public void beatLevel(){
		// levelBeat is set before the cutscene starts, so a later makeGameOver will not show game
		// over.
		levelBeat = true;
		resetMovingPlatforms();
		startCutscene();
	}
	
	/// <summary>
	/// Once cutscene is set, Update skips input and only turns the ball toward lookAtTarget.
	/// </summary>
	public void startCutscene(){
		endBowling ();
		cutscene = true;
		standStill();
	}
	
	public void setLookAtTarget(Transform target){
		lookAtTarget = target;
	}
}
