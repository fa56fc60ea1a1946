/*
 * Runs one round of a side-scrolling launch game in a Unity scene, then starts the next. A jumping
 * figure lands on a seesaw board and launches the chick. The chick may grab one of six flying
 * geese and then rides a physics-driven carrier until it drops below the water line at y -7. Awake
 * and Start load saved settings from PlayerPrefs and call resetvars, which restores every
 * per-round value. Update then steps a state machine keyed on gamemode and works with static
 * GameControl fields that this class reads and resets, such as col, rocket, regenerate and
 * pausemode. After a splash, showbonus and showmeter print the distance, achievements records
 * results, and resetvars runs three seconds later.
 */
using UnityEngine;

[System.Serializable]
public class GameAI : MonoBehaviour {
	private GameControl gc;
	private RaycastHit hit;

	public AudioClip[] audios;
	public GameObject source1;
	public GameObject source2;
	public GameObject source3;

	/// <summary>
	/// Round-robin index 1..3 that picks which of the three audio sources plays the next clip in
	/// sfx.
	/// </summary>
	private int so;
	private int sound;
	private float sx;
	private float sy;

	public GameObject cam;
	public PackedSprite biber;
	public PackedSprite fish1;
	public PackedSprite fish2;
	public GameObject clouds;
	public GameObject gras;
	public GameObject carrier;
	public GameObject water;
	public GameObject waterfront;
	public GameObject duck1col;
	public GameObject duck2col;
	public GameObject heaven;
	public PackedSprite chick;
	public PackedSprite mirror;
	public PackedSprite jumpchick;
	public PackedSprite jumpmirror;
	public PackedSprite goosemirror;
	public PackedSprite wippebrett;
	public PackedSprite splash;
	public PackedSprite powerbar;
	public PackedSprite dot;
	public PackedSprite fullpower;
	public PackedSprite fullspeed;
	public PackedSprite rocka;
	public PackedSprite duck1;
	public PackedSprite duck2;
	public PackedSprite[] messages;
	public PackedSprite loading;
	public PackedSprite rocket1000;
	public PackedSprite sign;
	public PackedSprite digit;
	public PackedSprite digit1;
	public PackedSprite digit2;
	public PackedSprite facebookbut;
	/// <summary>
	/// signcount counts distance signs passed, and signmeter is the x of the current sign, which
	/// steps by 100.
	/// </summary>
	private int signcount = 1;
	private int signmeter = 100;
	/// <summary>
	/// d1 and d2 are the units and tens digits of signcount from 10 on. They start at -1 and 1, so
	/// the first increment at signcount 10 yields 0 and 1.
	/// </summary>
	private int d1 = -1;
	private int d2 = 1;
	/// <summary>
	/// Boost energy in the range 0..100, drawn as the powerbar width. Each boost costs 12.
	/// </summary>
	private float power = 100;
	private float px;
	private float py;
	private float g;
	/// <summary>
	/// -1 waits for the jump, 0 lasts one frame and launches the chick, 1 is free flight, and 2
	/// means a goose has grabbed the chick.
	/// </summary>
	private int gamemode = -1;
	private float wippangle = 15;
	/// <summary>
	/// Frames that must pass in gamemode -1 before a click can jump. resetvars does not restore it,
	/// so it only delays the first round after the scene loads.
	/// </summary>
	private int waitonce = 50;
	/// <summary>
	/// Index into goose of the bird carrying the chick, or -1 while none is.
	/// </summary>
	private int fetched = -1;
	/// <summary>
	/// Divisor of the easing that pulls the chick to its grab point. It drops by one per frame from
	/// 10 to 1, so the pull tightens until the chick sits exactly on the point.
	/// </summary>
	private int lockchick = 10;
	private int chickspin;
	private int onefire;
	/// <summary>
	/// crot and grabpos are smoothed from the carrier's x velocity. They set the carrier tilt and
	/// the chick's offset under the goose.
	/// </summary>
	private float crot = 25;
	private float grabpos;

	public GameObject[] obj;
	public PackedSprite[] nums;
	public PackedSprite[] snum;
	/// <summary>
	/// Per-goose bob phase and horizontal speed. Only indexes 0 to 5 are used.
	/// </summary>
	private float[] sinus = new float[10];
	private float[] xspeed = new float[10];
	public PackedSprite[] goose;
	private int i;
	private int jumpy = 1;
	/// <summary>
	/// Value written to Time.timeScale each gameplay frame: 2 before the grab, 1 while carried and
	/// 1.5 after a collision.
	/// </summary>
	private float timezoom = 2;
	public PackedSprite newhigscore;
	/// <summary>
	/// rando marks which obstacle indexes mixit has already drawn, and mixed holds the drawn order
	/// of obj indexes 0..17.
	/// </summary>
	private int[] rando = new int[24];
	private int[] mixed = new int[24];
	private int ran;
	/// <summary>
	/// Stays 1 until the chick first falls below y -7 in a round. It gates the splash, the bonus
	/// display and the live meter.
	/// </summary>
	private int dunk = 1;
	/// <summary>
	/// Cleared when power reaches 0, which stops both regeneration and boosting until resetvars.
	/// </summary>
	private int fuel = 1;
	private string cn = "";
	private int placethem = 1;
	private float burntime = 0;

	private int mp;
	private float posix;
	/// <summary>
	/// Divisor of the easing that moves posix toward the carrier. It climbs to 6 once a goose is
	/// fetched, so the carried goose trails the carrier.
	/// </summary>
	private int slowly = 1;

	private float odis;
	private float nextobj;
	/// <summary>
	/// One-shot flag so a collision sound plays once. mixit sets it back to 1.
	/// </summary>
	private int cso = 1;
	private int duck = 1;
	private float duck1x;
	private float duck2x;
	private float ducksin;
	/// <summary>
	/// Set by the right-half click in pause. The camera then climbs to y 22 and the scene "main"
	/// loads.
	/// </summary>
	private int outro;
	private float camy = 0.75f;
	private float cs;
	/// <summary>
	/// Half-width of the window around PlayerX in which each goose wraps. loopd doubles it after a
	/// grab.
	/// </summary>
	private int[] outof = new int[] {25,28,32,36,60,80,100};

	private int loopd = 1;

	/// <summary>
	/// Tile width of the grass. nextround is the chick x at which the next tile starts, and offsetx
	/// is the accumulated shift. The water and cloud triples below work the same way.
	/// </summary>
	private float loopy = 814.7f;
	private float nextround;
	private float offsetx;

	private float loopw = 791;
	private float nextw;
	private float offw;

	private float loopc = 280;
	private float nextc;
	private float offc;

	/// <summary>
	/// lastm trails the chick x to pace meter refreshes, and meter is the floored x that showmeter
	/// prints.
	/// </summary>
	private float lastm;
	private float meter;
	public GameObject instructions;
	public PackedSprite ins1;
	public PackedSprite ins2;
	public PackedSprite tips;

	public GameObject gui;
	public PackedSprite whitebox;
	/// <summary>
	/// Distance thresholds. over indexes the last one passed, and -1 means none.
	/// </summary>
	private int[] reach = new int[] {600,800,1000,1500,2000,3000,4000,5000,7500,10000};

	private string[] openm = new string[] {"764383","764393","764403","764413","764423","764433","764443","764453","764463","764473","764483","764493","764503","764513","764523","764533"};
	/// <summary>
	/// resetvars does not restore it, so each threshold is counted once per scene load.
	/// </summary>
	private int over = -1;
	/// <summary>
	/// 0 while the round is running. Otherwise it holds the realtime at which resetvars fires.
	/// </summary>
	private float countdown;
	private float highalpha;
	/// <summary>
	/// 1 after a new high score, 2 after the next jump. At 2 the banner hides once its pulsing
	/// alpha dips below 0.3.
	/// </summary>
	private float blinky;
	private float blinkyalpha;
	private int lasthigh;
	private float perc = 100;

	private string postachiev = "";

	private float nextclick;
	/// <summary>
	/// Achievement texts by index. Awake fills 10..15, and achievements logs the ones newly
	/// reached.
	/// </summary>
	private string[] specs = new string[] {"","","","","","","","","","","","","","","","","","","","","","","","","","","","","",""};
	private int showfacebookbut;
	/// <summary>
	/// Cycles through obj indexes 0..17, one per frame, for the pickup overlap check in Update.
	/// </summary>
	public int u;

	/// <summary>
	/// Runs before Start. It raises the camera to y 22, the same height the outro climbs to, and
	/// hides the instructions unless the tutorial flag is set. It then clears that flag so the
	/// instructions show on one load only.
	/// </summary>
	public virtual void Awake () {
		specs[10] = "Get stopped by a fish";
		specs[11] = "Get stopped by a rock";
		specs[12] = "Get stopped by a tree trunk";
		specs[13] = "Get stopped by a fish (5x in series)";
		specs[14] = "Fly with each chick one time!";
		specs[15] = "Fly with the same chick (5x in series)";

		GameControl.deadfish = 0;
		Vector3 v3 = cam.transform.position; 
		v3.y = 22; 
		cam.transform.position = v3;
		messages[2].Hide(true);
		if (GameControl.tutorial == 0) {
			ins1.Hide(true);
			ins2.Hide(true);
		}
		loading.Hide(true);
		GameControl.tutorial = 0;
		GameControl.wasplayed = 1;
		GameControl.tips = PlayerPrefs.GetInt("Tips");

		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install also lands on 1. tips
		// selects animation tips-1 in pause.
		if (GameControl.tips != 1 && GameControl.tips != 2 && GameControl.tips != 3) GameControl.tips = 1;
		newhigscore.Hide(true);
		lasthigh = PlayerPrefs.GetInt("High");
	}
	
	
	public virtual void Start () {
		GameControl.soundon = PlayerPrefs.GetInt("Sound");
		GameControl.scoreon = PlayerPrefs.GetInt("Score");

		// The reflections are drawn nearly transparent. The goose reflection is fainter than the
		// chick's.
		mirror.SetColor(new Color (1,1,1,0.07f));
		jumpmirror.SetColor(new Color (1,1,1,0.07f));
		goosemirror.SetColor(new Color (1,1,1,0.025f));

		dunk = 1;
		for (i=0; i<6; i++) nums[i].Hide(true);
		dot.Hide(true);

		// Puts the chick, board, pickups and scenery at their round-start values before the first
		// Update.
		resetvars();

		messages[3].Hide(true);
		Vector3 v3 = whitebox.transform.position; 
		v3.y = -40; 
		whitebox.transform.position = v3;

		v3 = facebookbut.transform.position; 
		v3.y = -14; 
		facebookbut.transform.position = v3;
	}
	
	
	
	public virtual void Update () {
		// With 18 obstacles, each one is checked against the two pickups once every 18 frames.
		u++;
		if (u > 17) u = 0;
		Vector3 v3;

		// A pickup within 8 units of the current obstacle is moved to y -1.
		if (Vector3.Distance(obj[u].transform.position,fullspeed.transform.position)<8) {
			v3 = fullspeed.transform.position; 
			v3.y = -1; 
			fullspeed.transform.position = v3;
		}
		if (Vector3.Distance(obj[u].transform.position,fullpower.transform.position)<8) {
			v3 = fullpower.transform.position; 
			v3.y = -1; 
			fullpower.transform.position = v3;
		}

		// High-score banner phase. Alpha is abs(sin) scaled into 0.25..1.
		if (blinky > 0) {
			if (Input.GetButton ("Fire1")) { 
				bool cast = Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0)), out hit, Mathf.Infinity);
				if (cast) {
					if(hit.collider.gameObject.name=="facebookbut") {
						nextclick = Time.realtimeSinceStartup+0.5f;
						launchfacebook();
					}
				}
			}
			highalpha += Time.deltaTime*2;
			blinkyalpha = Mathf.Abs(Mathf.Sin(highalpha))*0.75f+0.25f;
			newhigscore.SetColor(new Color(1,1,1,blinkyalpha));
			showfacebookbut = 0;
			if (showfacebookbut==1) {
				v3 = facebookbut.transform.position; 
				v3.y = -4.3f; 
				facebookbut.transform.position = v3;
				facebookbut.Hide(false);
			} else {
				v3 = facebookbut.transform.position; 
				v3.y = -13; 
				facebookbut.transform.position = v3;
				facebookbut.Hide(true);
			}
			// blinky becomes 2 at the next jump. The banner then waits for a faint point of its
			// pulse before hiding.
			if (blinky==2) {
				if (blinkyalpha<0.3f) {
					newhigscore.Hide(true);
					showfacebookbut = 0;
					facebookbut.Hide(true);
					v3 = facebookbut.transform.position; 
					v3.y = -13; 
					facebookbut.transform.position = v3;
					blinky = 0;
				}
			}
		}

		// The over < 9 bound keeps over+1 inside reach's 10 entries. At most one threshold is
		// counted per frame.
		if (over<9) {
			if (chick.transform.position.x>reach[over+1]) {
				Debug.Log("meters: "+reach[over+1]);
				GameControl.reachedmeters[over+1]++;
				Debug.Log("over: "+(over+1)+"="+GameControl.reachedmeters[over+1]);
				over++;
			}
		}

		// Pause sets timeScale to 0, which freezes physics and scaled deltaTime. It also stops
		// sprite animation and shows the tips panel on the whitebox.
		if (GameControl.pausemode == 1) {
			Time.timeScale = 0;
			for (i=0; i<6; i++) goose[i].RevertToStatic();
			newhigscore.Hide(true);
			biber.RevertToStatic();
			fish1.RevertToStatic();
			fish2.RevertToStatic();
			rocka.RevertToStatic();
			chick.RevertToStatic();
			jumpchick.RevertToStatic();
			v3 = whitebox.transform.position; 
			v3.y = 0; 
			whitebox.transform.position = v3;
			whitebox.SetColor(new Color (1,1,1,0.75f));
			tips.PlayAnim(GameControl.tips-1);

			// Mouse y counts from the bottom. A click in the lower-left quarter resumes, a click
			// in the lower-right quarter starts the outro, and the top half is ignored.
			if (Input.GetButtonDown ("Fire1")) { 
				Debug.Log(""+Input.mousePosition.y+","+Screen.height);
				if (Input.mousePosition.y<Screen.height*0.5f) {
					if (Input.mousePosition.x<Screen.width*0.5f) {
						Debug.Log("hit.collider.gameObject.name: "+hit.collider.gameObject.name);
						sfx(13);
						for (i=0; i<6; i++) goose[i].PlayAnim("fly");
						biber.PlayAnim("kau");
						fish1.PlayAnim("swim");
						fish2.PlayAnim("swim");
						rocka.PlayAnim("burn");
						// The chick and jumpchick restart their animations only in the modes where
						// they were playing.
						if (gamemode==1) chick.PlayAnim("fly");
						if (jumpy==2) jumpchick.PlayAnim("jump");

						v3 = whitebox.transform.position; 
						v3.y = -40; 
						whitebox.transform.position = v3;
						GameControl.pausemode = 0;
					}
					if (Input.mousePosition.x>Screen.width*0.5f) {
						sfx(13);
						ins1.Hide(true);
						ins2.Hide(true);
						loading.Hide(false);
						outro = 1;
						v3 = whitebox.transform.position; 
						v3.y = -40; 
						whitebox.transform.position = v3;
						GameControl.pausemode = 0;
					}

				}
			}
		}

		// Gameplay runs only after the tutwait realtime has passed and while not paused.
		if (Time.realtimeSinceStartup > GameControl.tutwait && GameControl.pausemode == 0) {

			if (GameControl.mess[1]==0) {
				messages[1].Hide(true);
			} else {
				messages[1].Hide(false);
			}

			// lastm advances by one per frame while the chick is more than 0.5 ahead of it. For
			// example, with x 10.7 and lastm 9, lastm becomes 10 and showmeter prints 10.
			if (dunk == 1) if (chick.transform.position.x-0.5f > lastm) {
				lastm++;
				meter = Mathf.Floor(chick.transform.position.x);
				showmeter();
			}

			// The rocket1000 marker leapfrogs 1000 ahead once the chick is 50 past it. resetvars
			// puts it back at 1000.
			if(chick.transform.position.x > rocket1000.transform.position.x+50) {
				v3 = rocket1000.transform.position;
				v3.x = rocket1000.transform.position.x+1000;
				rocket1000.transform.position = v3;
			}

			// Both duck colliders sway by ±0.5 around the x values that mixit captured.
			ducksin += Time.deltaTime;
			v3 = duck1col.transform.position;
			v3.x = duck1x + Mathf.Sin(ducksin)*0.5f; 
			duck1col.transform.position = v3;

			v3 = duck2col.transform.position;
			v3.x = duck2x + Mathf.Sin(ducksin)*0.5f; 
			duck2col.transform.position = v3;

			// A pickup more than 25 behind is moved 100..399 ahead, because Random.Range excludes
			// its int maximum. Its new y is -4..-2 half the time and -4..1 otherwise.
			if (fullpower.transform.position.x < chick.transform.position.x-25) {

				v3 = fullpower.transform.position; 
				v3.x = fullpower.transform.position.x + (Random.Range(0,300)+100);
				fullpower.transform.position = v3;

				if (Random.Range(0,10)<5) {
					v3 = fullpower.transform.position; 
					v3.y = Random.Range(0,3)-4;
					fullpower.transform.position = v3;
				} else {
					v3 = fullpower.transform.position; 
					v3.y = Random.Range(0,6)-4;
					fullpower.transform.position = v3;
				}

			}

			// Same recycling as fullpower, but 250..449 ahead.
			if (fullspeed.transform.position.x < chick.transform.position.x-25) {

				v3 = fullspeed.transform.position; 
				v3.x = fullspeed.transform.position.x + (Random.Range(0,200)+250);
				fullspeed.transform.position = v3;

				if (Random.Range(0,10)<5) {
					v3 = fullspeed.transform.position; 
					v3.y = Random.Range(0,3)-4;
					fullspeed.transform.position = v3;
				} else {
					v3 = fullspeed.transform.position; 
					v3.y = Random.Range(0,6)-4;
					fullspeed.transform.position = v3;
				}

			}


			// The sign moves up 100 once the chick is 50 past it. For example, at x 151 it jumps
			// from 100 to 200 and signcount becomes 2, so signcount stays signmeter/100.
			if (chick.transform.position.x > signmeter+50) {
				signcount++;
				signmeter += 100;
				v3 = sign.transform.position; 
				v3.x = signmeter;
				sign.transform.position = v3;
				if (signcount<10) {
					digit1.Hide(true);
					digit2.Hide(true);
					digit.Hide(false);
					digit.PlayAnim(signcount);
				} else {
					d1++;
					if (d1==10) {
						d1 = 0;
						d2++;
					}
					digit1.Hide(false);
					digit2.Hide(false);
					// Once d2 reaches 10, at signcount 100, the sign and all digits stay hidden.
					if (d2<10) {
						digit1.PlayAnim(d1);
						digit2.PlayAnim(d2);
						digit.PlayAnim(10);
					} else {
						digit.Hide(true);
						digit1.Hide(true);
						digit2.Hide(true);
						sign.Hide(true);
					}

				}

			}

			// Runs once per round, right after resetvars. Each goose gets a random x in -40..39
			// and a fixed height, and obj[4] and obj[5] are placed at 20 and 26.
			if (placethem == 1) {
				placethem = 0;
				sfx(15);
				for (i=0; i<6; i++) {
					v3 = goose[i].transform.position; 
					v3.x = Random.Range(-40,40);
					goose[i].transform.position = v3;
					goose[i].PlayAnim("fly");
				}
				v3 = goose[0].transform.position; 
				v3.y = 2.2f;
				goose[0].transform.position = v3;

				v3 = goose[1].transform.position; 
				v3.y = 5.5f;
				goose[1].transform.position = v3;

				v3 = goose[2].transform.position; 
				v3.y = 8.25f;
				goose[2].transform.position = v3;

				v3 = goose[3].transform.position; 
				v3.y = 4.25f;
				goose[3].transform.position = v3;

				v3 = goose[4].transform.position; 
				v3.y = 5.7f;
				goose[4].transform.position = v3;

				v3 = goose[5].transform.position; 
				v3.y = 3.1f;
				goose[5].transform.position = v3;

				v3 = obj[4].transform.position; 
				v3.x = 20;
				obj[4].transform.position = v3;

				v3 = obj[5].transform.position; 
				v3.x = 26;
				obj[5].transform.position = v3;
			}


			// Regeneration adds 2 power per frame while the counter lasts. The sound plays only on
			// the step where the counter is 20, and the counter is cut to 0 once power hits 100.
			if (fetched != -1) {
				if (GameControl.regenerate>0) {
					if (GameControl.regenerate==20) {
						sfx(0);
					}
					power+=2;
					GameControl.regenerate--;
					if (power>=100) {
						GameControl.regenerate = 0;
						power = 100;
					}
				}

				// Rocket states: 1 starts the burn, but only without a collision. 2 adds 1 to the
				// carrier's x velocity per frame up to 40 and 0.1 to its y velocity, for 4 real
				// seconds.
				if (GameControl.rocket>0) {
					if (GameControl.rocket==1 && GameControl.col==0) {
						goose[fetched].RevertToStatic();
						rocka.Hide(false);
						rocka.PlayAnim("burn");
						sfx(9);
						burntime = Time.realtimeSinceStartup;
						GameControl.rocket = 2;
					}
					if (GameControl.rocket==2) {
						if (carrier.rigidbody.velocity.x < 40) {
							v3 = carrier.rigidbody.velocity;
							v3.x = carrier.rigidbody.velocity.x + 1;
							carrier.rigidbody.velocity = v3;
						}
						v3 = carrier.rigidbody.velocity;
						v3.y = carrier.rigidbody.velocity.y + 0.1f;
						carrier.rigidbody.velocity = v3;
						if (Time.realtimeSinceStartup > burntime +4) {
							goose[fetched].PlayAnim("fly");
							rocka.RevertToStatic();
							rocka.Hide(true);
							GameControl.rocket = 0;
						}
					}
				}
			}

			v3 = jumpchick.transform.position; 
			v3.x = 4.5f;
			jumpchick.transform.position = v3;

			// Written every frame, which also restores the rate after a pause set it to 0.
			Time.timeScale = timezoom;
			// goose move
			for (i=0; i<6; i++) if (i!=fetched) {
				sinus[i] = sinus[i]+Time.deltaTime;
				v3 = goose[i].transform.position; 
				// deltaTime is scaled by timeScale, so dividing by timezoom keeps the geese at the
				// same real-time speed when the game speeds up.
				v3.x = goose[i].transform.position.x+Time.deltaTime*(xspeed[i]/timezoom);
				goose[i].transform.position = v3;

				v3 = goose[i].transform.position; 
				v3.y = goose[i].transform.position.y+Time.deltaTime*Mathf.Sin(sinus[i]);
				goose[i].transform.position = v3;

				goose[i].transform.eulerAngles = new Vector3(0,0,-15);
				// A goose leaving the window around PlayerX reappears at its other edge. For goose
				// 0 the window is ±25, or ±50 after a grab.
				if (goose[i].transform.position.x > GameControl.PlayerX+outof[i]*loopd) {
					v3 = goose[i].transform.position; 
					v3.x = GameControl.PlayerX-outof[i]*loopd;
					goose[i].transform.position = v3;
				}
				if (goose[i].transform.position.x < GameControl.PlayerX-outof[i]*loopd) {
					v3 = goose[i].transform.position; 
					v3.x = GameControl.PlayerX+outof[i]*loopd;
					goose[i].transform.position = v3;
				}

				// Grab test: no goose is already held, the goose is within 4 units, and the chick
				// is between 1.5 and 3 below it.
				if (fetched==-1 && Vector3.Distance(goose[i].transform.position,chick.transform.position)<4) {
					if (chick.transform.position.y > goose[i].transform.position.y-3) {
						if (chick.transform.position.y < goose[i].transform.position.y - 1.5f) {
							fetched = i;
							GameControl.chicks[i] = 1;
							// samechick counts consecutive grabs of the same goose. achievements
							// checks it against 5.
							if (i==GameControl.lastchick) GameControl.samechick++; else GameControl.samechick = 0;
							GameControl.lastchick = i;
							v3 = carrier.transform.position; 
							v3.x = goose[fetched].transform.position.x;
							carrier.transform.position = v3;

							v3 = carrier.transform.position; 
							v3.y = goose[fetched].transform.position.y;
							carrier.transform.position = v3;

							// The carrier starts 10 faster than the chick in x, and at half the
							// chick's y velocity minus 5.
							v3 = carrier.rigidbody.velocity; 
							v3.x = 10+chick.rigidbody.velocity.x;
							carrier.rigidbody.velocity = v3;

							v3 = carrier.rigidbody.velocity; 
							v3.y = chick.rigidbody.velocity.y*0.5f-5;
							carrier.rigidbody.velocity = v3;

							chick.RevertToStatic();
							sfx(10);
							loopd = 2;
							goose[fetched].PlayAnim("fly");
							goosemirror.PlayAnim("fly");

							posix = chick.transform.position.x;
							messages[2].Hide(true);
							GameControl.mess[2] = 0;
							GameControl.mess[3] = 0;
							messages[3].Hide(false);
						}
					}
				}
				// Once any goose is held, the free geese move to z 2 and slowly counts up to its
				// cap of 6.
				if (fetched != -1) {
					v3 = goose[i].transform.position; 
					v3.z = 2;
					goose[i].transform.position = v3;
					
					if (slowly < 6) slowly++;

				}
			}

			// While waiting for the jump, the chick is kept unrotated and the carrier is parked
			// off-screen at x -200.
			if (gamemode == -1) {
				v3 = chick.transform.eulerAngles; 
				v3.x = 0;
				chick.transform.eulerAngles = v3;

				v3 = chick.transform.eulerAngles; 
				v3.y = 0;
				chick.transform.eulerAngles = v3;

				v3 = chick.transform.eulerAngles; 
				v3.z = 0;
				chick.transform.eulerAngles = v3;

				v3 = carrier.transform.position; 
				v3.x = -200;
				carrier.transform.position = v3;
				
				timezoom = 2;

				waitonce--;
				if (Input.GetButton ("Fire1")) { 
					bool cast = Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0)), out hit, Mathf.Infinity);
					if (cast) {
						if(hit.collider.gameObject.name=="facebookbut") {
							nextclick = Time.realtimeSinceStartup+0.5f;
							launchfacebook();
						}
					}
				}
				// A jump needs a held button, an expired waitonce, no outro, and a time past
				// nextclick. The button hit above sets nextclick half a second ahead, which blocks
				// a jump from that same press.
				if (jumpy == 1 && Input.GetButton ("Fire1") && waitonce <= 0 && outro == 0 && Time.realtimeSinceStartup > nextclick) {
					blinky = 2;
					sfx(6);
					jumpchick.rigidbody.AddForce(0,500,0);
					jumpchick.PlayAnim("jump");
					jumpmirror.PlayAnim("jump");
					jumpy = 2;
					for (i=0; i<6; i++) nums[i].Hide(true);
					dot.Hide(true);
					GameControl.mess[1] = 0;
					GameControl.rounds++;
				}
				// While the jumpchick is falling, a ray is cast down from just above it. A hit
				// closer than 0.5 snaps it onto the surface, and the next frame launches the
				// chick.
				if (jumpy == 2) {
					v3 = wippebrett.transform.position; 
					v3.z = -0.65f;
					wippebrett.transform.position = v3;
					if (jumpchick.rigidbody.velocity.y < 0) {
						if (Physics.Raycast (jumpchick.transform.position + new Vector3(0,0.5f,-4), -Vector3.up, out hit)) {
							if (hit.distance < 0.5f) {
								sfx(7);
								v3 = jumpchick.transform.position; 
								v3.y = hit.transform.position.y+0.25f;
								jumpchick.transform.position = v3;
								v3 = wippebrett.transform.position; 
								v3.z = -6;
								wippebrett.transform.position = v3;
								jumpy = 3;
								gamemode=0;
							}
						}
					}
				}
			}

			// The chick becomes a non-kinematic body and gets a single push up and to the right.
			if (gamemode == 0 && outro == 0) {
				gamemode = 1;
				chick.PlayAnim("fly");
				chick.rigidbody.isKinematic = false;
				chick.rigidbody.AddForce(200,800,0);
				v3 = chick.transform.position; 
				v3.y = chick.transform.position.y+1.5f;
				chick.transform.position = v3;
				v3 = jumpchick.transform.position; 
				v3.z = 2;
				jumpchick.transform.position = v3;
			}

			// The board tilts from 15 toward -22 degrees at 250 per scaled second and is clamped
			// there. A grab moves the mode to 2.
			if (gamemode == 1 && outro == 0) {
				if (wippangle > -22) wippangle -= Time.deltaTime*250;
				if (wippangle < -22) wippangle = -22;
				wippebrett.transform.eulerAngles = new Vector3(0,0,wippangle);
				if (fetched != -1) gamemode = 2;
				chick.transform.eulerAngles = new Vector3(0,0,0);
			}


			// Below the water line each frame removes 4% of x velocity and 10% of y velocity, so
			// the chick coasts to a stop.
			if (chick.transform.position.y < -7) {
				v3 = chick.rigidbody.velocity; 
				v3.x = chick.rigidbody.velocity.x*0.96f;
				chick.rigidbody.velocity = v3;

				v3 = chick.rigidbody.velocity; 
				v3.y = chick.rigidbody.velocity.y*0.9f;
				chick.rigidbody.velocity = v3;

				if (GameControl.rounds==1 && GameControl.mess[2]==1) {
					messages[2].Hide(false);
				}

				if (chick.transform.position.y < -7) {
					// The first frame under water fixes the result. score is floor(x), and meters
					// keeps one decimal times ten: x 123.47 gives score 123 and meters 1234, which
					// showbonus prints as 123.4.
					if (dunk == 1) {
						dunk = 0;
						v3 = splash.transform.position; 
						v3.x = chick.transform.position.x;
						splash.transform.position = v3;
						v3 = splash.transform.position; 
						v3.y = -7;
						splash.transform.position = v3;
						sfx(8);
						splash.PlayAnim("splash");
						GameControl.meters = chick.transform.position.x;
						GameControl.score = (int)Mathf.Floor(GameControl.meters);

						GameControl.meters = Mathf.Floor(GameControl.meters*10);
						showbonus();
						meter = Mathf.Floor(chick.transform.position.x);
						showmeter();
					}
					// The splash is moved out of view at x -1000 once its animation ends.
					if (!splash.IsAnimating()) {
						v3 = splash.transform.position; 
						v3.x = -1000;
						splash.transform.position = v3;
					}
				}

			}

			v3 = cam.transform.position; 
			// Each frame the camera covers a third of the gap to chick x plus 6.
			v3.x = cam.transform.position.x-(cam.transform.position.x-chick.transform.position.x-6)/3;
			cam.transform.position = v3;

			// Normally the camera y eases a twentieth of the way to 0.755. In the outro the climb
			// speed cs grows by 2*deltaTime per frame until camy reaches 22, and the next frame
			// loads "main".
			if (outro == 0) {
				v3 = cam.transform.position; 
				v3.y = cam.transform.position.y-(cam.transform.position.y-0.755f)/20;
				cam.transform.position = v3;
			} else if (camy < 22) {
				cs+=Time.deltaTime*2;
				camy+=cs;
				if (camy >= 22) camy = 22;
				v3 = cam.transform.position; 
				v3.y = camy;
				cam.transform.position = v3;
			} else Application.LoadLevel("main");

			// The sky and GUI move a quarter as far as the camera, in the opposite direction.
			v3 = heaven.transform.position; 
			v3.y = -cam.transform.position.y*0.25f+0.66f;
			heaven.transform.position = v3;
			v3 = gui.transform.position; 
			v3.y = -cam.transform.position.y*0.25f;
			gui.transform.position = v3;

			// posix eases toward the carrier x by 1/slowly, so the carried goose lags more as
			// slowly grows.
			posix-=(posix-carrier.transform.position.x)/slowly;

			// Passing a grass tile shifts offsetx and reshuffles the obstacles. Grass moves at 0.1
			// of the chick's speed within a tile: at x 900 with offsetx 814.7 it sits at 823.23.
			if (chick.transform.position.x > nextround) {
				nextround+=loopy;
				offsetx+=loopy;
				mixit();
			}
			v3 = gras.transform.position; 
			v3.x = (chick.transform.position.x-offsetx)*0.1f+offsetx;
			gras.transform.position = v3;
 
			if (chick.transform.position.x > nextw) {
				nextw+=loopw;
				offw+=loopw;
			}
			// The water has no parallax and jumps by a whole tile width.
			v3 = water.transform.position; 
			v3.x = offw;
			water.transform.position = v3;
 
			v3 = waterfront.transform.position; 
			v3.x = offw;
			waterfront.transform.position = v3;

			if (chick.transform.position.x > nextc) {
				nextc+=loopc;
				offc+=loopc;
			}
			v3 = clouds.transform.position; 
			// Clouds move at 0.2 of the chick's speed, relative to the current cloud tile.
			v3.x = (chick.transform.position.x-offc)*0.2f+offc;
			clouds.transform.position = v3;


			// The reflection shows only while the chick is between y -7 and -3, mirrored about y
			// -6.5. A chick at -4 is drawn at -9.
			if (chick.transform.position.y < -7) mirror.Hide(true);
			else if (chick.transform.position.y < -3) {
				mirror.Hide(false);

				v3 = mirror.transform.eulerAngles; 
				v3.z = -1*chick.transform.eulerAngles.z;
				mirror.transform.eulerAngles = v3;

				v3 = mirror.transform.position; 
				v3.y = -13-(chick.transform.position.y);
				mirror.transform.position = v3;

				v3 = mirror.transform.position; 
				v3.x = chick.transform.position.x;
				mirror.transform.position = v3;

			} else mirror.Hide(true);


			v3 = jumpmirror.transform.position; 
			v3.y = -13-(jumpchick.transform.position.y);
			jumpmirror.transform.position = v3;

			// The held goose takes posix as its x and follows the carrier's height and tilt, one
			// unit behind it in z.
			if (fetched != -1) {
				v3 = goose[fetched].transform.position; 
				v3.x = posix;
				goose[fetched].transform.position = v3;

				v3 = goose[fetched].transform.position; 
				v3.y = carrier.transform.position.y;
				goose[fetched].transform.position = v3;

				v3 = goose[fetched].transform.position; 
				v3.z = carrier.transform.position.z+1;
				goose[fetched].transform.position = v3;

				v3 = goose[fetched].transform.eulerAngles; 
				v3.z = carrier.transform.eulerAngles.z;
				goose[fetched].transform.eulerAngles = v3;

				v3 = goosemirror.transform.position; 
				v3.x = goose[fetched].transform.position.x;
				goosemirror.transform.position = v3;

				v3 = goosemirror.transform.position;
				// The goose reflection mirrors about y -6.7.
				v3.y = -13.4f-(goose[fetched].transform.position.y);
				goosemirror.transform.position = v3;

				v3 = goosemirror.transform.eulerAngles; 
				v3.z = -goose[fetched].transform.eulerAngles.z;
				goosemirror.transform.eulerAngles = v3;


			}
			// Once power is exhausted, fuel stays 0 until resetvars, so power neither regenerates
			// nor pays for boosts.
			if (power <= 0 && fuel == 1) {
				fuel = 0;
				power = 0;
			}

			v3 = powerbar.transform.localScale; 
			// A full bar is scale 1. The bar turns red below 25 and otherwise regenerates 4 per
			// scaled second.
			v3.x = power/100;
			powerbar.transform.localScale = v3;
			if (power < 25) powerbar.PlayAnim("red");
			else powerbar.PlayAnim("orange");
			if (fuel == 1 && power > 0 && power < 100) power += Time.deltaTime*4;

			// The rocket sprite follows the held goose, 2 units in front of it in z.
			if (GameControl.rocket > 0) {
				v3 = rocka.transform.position; 
				v3.x = goose[fetched].transform.position.x;
				rocka.transform.position = v3;

				v3 = rocka.transform.position;
				v3.y = goose[fetched].transform.position.y;
				rocka.transform.position = v3;

				v3 = rocka.transform.position;
				v3.z = goose[fetched].transform.position.z-2;
				rocka.transform.position = v3;

				v3 = rocka.transform.eulerAngles; 
				v3.z = goose[fetched].transform.eulerAngles.z;
				rocka.transform.eulerAngles = v3;

			}
			
			if (gamemode==2) {
				// Dropping below y -6 while carried counts as collision -1, and its sound plays
				// only the first time.
				if (chick.transform.position.y < -6 && GameControl.col != -1) {
					sfx(11);
					GameControl.col = -1;
				}
				// With no collision, the chick eases onto the goose's grab point at x-grabpos and
				// y-2+grabpos, while its spin steps 5 degrees per frame down to -45.
				if (GameControl.col == 0) {
					timezoom = 1;
					v3 = chick.rigidbody.velocity; 
					v3.y = chick.rigidbody.velocity.y*0.9f;
					chick.rigidbody.velocity = v3;

					v3 = chick.transform.position; 
					v3.x = chick.transform.position.x - (chick.transform.position.x-(goose[fetched].transform.position.x-grabpos))/lockchick;
					chick.transform.position = v3;

					v3 = chick.transform.position; 
					v3.y = chick.transform.position.y - (chick.transform.position.y-(goose[fetched].transform.position.y-2+grabpos))/lockchick;
					chick.transform.position = v3;

					v3 = chick.transform.position; 
					v3.z = -2;
					chick.transform.position = v3;

					if (lockchick > 1) lockchick--;
					if (chickspin > -45) chickspin-=5;
					chick.transform.eulerAngles = new Vector3(0,0,chickspin-crot*0.5f);

					// One boost per press, tracked by onefire. It needs more than 12 power and
					// fuel, pushes the carrier, and costs 12.
					if (Input.GetButton ("Fire1")) { 
						if (onefire==0 && power>12 && fuel==1) {
							onefire=1;
							carrier.rigidbody.AddForce(500,600,0);
							sfx(12);
							power-=12;
							messages[3].Hide(true);
						}
					} else onefire = 0;

				} else {
					// Collision codes 1..5 each pick a sound, played once until mixit resets cso.
					// Code 4 also makes both ducks quack once per round.
					if (cso == 1) {
						if (GameControl.col == 1) sfx(1);
						if (GameControl.col == 2) sfx(2);
						if (GameControl.col == 3) sfx(3);
						if (GameControl.col == 4) {
							sfx(4);
							if (duck == 1) {
								duck = 0;
								duck1.PlayAnim("quack");
								duck2.PlayAnim("quack");
							}
						}
						if (GameControl.col == 5) sfx(5);
						cso = 0;
					}
					chick.PlayAnim("crash");
					mirror.PlayAnim("crash");
					timezoom = 1.5f;
					v3 = chick.transform.eulerAngles; 
					v3.x = 0;
					chick.transform.eulerAngles = v3;

					v3 = chick.transform.eulerAngles; 
					v3.y = 0;
					chick.transform.eulerAngles = v3;
					// After a collision a low carrier keeps drifting forward with a small fixed
					// lift.
					if (carrier.transform.position.y < 5) {
						v3 = carrier.rigidbody.velocity; 
						v3.x = carrier.rigidbody.velocity.x+0.05f;
						carrier.rigidbody.velocity = v3;
						v3 = carrier.rigidbody.velocity; 
						v3.y = 0.75f;
						carrier.rigidbody.velocity = v3;
					}
				}

				// crot eases a fifth of the way toward vx*1.5+45 each frame. At vx 10 it settles
				// at 60, giving a carrier angle of 30-60 = -30.
				crot-= (crot - (carrier.rigidbody.velocity.x*1.5f+45))/5;
				grabpos-= (grabpos - carrier.rigidbody.velocity.x*0.025f)/5;
				carrier.transform.eulerAngles = new Vector3(0,0,30-crot);
				v3 = carrier.transform.position; 
				v3.z = 0;
				carrier.transform.position = v3;
				// Drag rises with height: at y 6 it is 0.3+5*0.2 = 1.3.
				if (carrier.transform.position.y > 1) carrier.rigidbody.drag = 0.3f+(carrier.transform.position.y-1)*0.2f;
				else carrier.rigidbody.drag = 0.3f;

				// Above y 8 any upward velocity loses 10% per frame, which caps the climb.
				if (carrier.transform.position.y > 8) if (carrier.rigidbody.velocity.y > 0) {
					v3 = carrier.rigidbody.velocity; 
					v3.y = carrier.rigidbody.velocity.y*0.9f;
					carrier.rigidbody.velocity = v3;
				}
			}

			// The chick position is published for the goose wrap logic above.
			GameControl.PlayerX = chick.transform.position.x;
			GameControl.PlayerY = chick.transform.position.y;

			// The first frame under water logs achievements and schedules the reset 3 real seconds
			// later.
			if (countdown == 0) {
				if (chick.transform.position.y < -7) {
					achievements();
					countdown = Time.realtimeSinceStartup+3;
				}
			} else if (countdown > 0 && Time.realtimeSinceStartup > countdown) resetvars();

			// The quitgame button enters pause and advances the tip index through 1..3, saving it.
			if (Input.GetButtonDown ("Fire1")) { 
				bool cast = Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0)), out hit, Mathf.Infinity);
				if (cast && hit.collider.gameObject.name=="quitgame") {
					sfx(13);
					GameControl.pausemode = 1;
					GameControl.tips++;
					if (GameControl.tips == 4) GameControl.tips = 1;
					PlayerPrefs.SetInt("Tips", GameControl.tips);
				}
			}

			// The instructions follow the camera until a goose is grabbed, and again during the
			// outro.
			if (fetched == -1 || outro == 1) {	
				v3 = instructions.transform.position; 
				v3.x = cam.transform.position.x;
				instructions.transform.position = v3;
			}

		} else if (GameControl.pausemode == 0) {
			// During tutwait the GUI is parked below the view.
			v3 = gui.transform.position; 
			v3.y = -22;
			gui.transform.position = v3;
		}
	}

	/// <summary>
	/// Prints GameControl.meters digit by digit, centred on the camera, with a dot before the last
	/// digit. A new high score above 250 is saved and starts the banner.
	/// </summary>
	public virtual void showbonus () {
		Vector3 v3;
		for (i=0; i<6; i++) nums[i].Hide(true);
		if (GameControl.meters < 0) GameControl.meters = 0;
		cn = ""+GameControl.meters;
		// Centring offset: four digits give mp = -4*0.5-1 = -3.
		mp = (int)((0-cn.Length)*0.5f-1);
		for (i=0; i<cn.Length; i++) {
			nums[i].PlayAnim(cn.Substring(i,1));
			v3 = nums[i].transform.position; 
			v3.x = i*1.8f+mp+Camera.main.transform.position.x;
			nums[i].transform.position = v3;
			nums[i].Hide(false);
		}
		// After the loop i equals the digit count. With four digits, the digits sit at -3, -1.2
		// and 0.6 and the dot at 2.0, and the last digit moves to 3.7 to leave room for the dot.
		v3 = dot.transform.position; 
		v3.x = i*1.8f-2.2f+mp+Camera.main.transform.position.x;
		dot.transform.position = v3;
		dot.Hide(false);
		v3 = nums[i-1].transform.position; 
		v3.x = i*1.8f+mp-0.5f+Camera.main.transform.position.x;
		nums[i-1].transform.position = v3;

		// Zero or less prints a single centred digit without the dot.
		if (GameControl.meters <= 0) {
			v3 = nums[0].transform.position; 
			v3.x = Camera.main.transform.position.x;
			nums[0].transform.position = v3;
			dot.Hide(true);
		}

		// Only scores above 250 can replace the stored high score, and they are compared against a
		// fresh read of it.
		if (GameControl.score > 250) {
			lasthigh = PlayerPrefs.GetInt("High");
			if (GameControl.score> lasthigh) {
				GameControl.mess[3]=0;
				messages[3].Hide(true);
				newhigscore.Hide(false);
				newhigscore.SetColor(new Color(1,1,1,0));
				blinky = 1;
				showfacebookbut = 1;
			}
			if (GameControl.score> lasthigh) PlayerPrefs.SetInt("High", GameControl.score);
		}
	}

	/// <summary>
	/// Restores every per-round value and puts the chick back on the board as a kinematic body. It
	/// is called from Start and three seconds after each splash.
	/// </summary>
	public virtual void resetvars () {
		Vector3 v3;
		countdown = 0;
		digit1.Hide(true);
		digit2.Hide(true);
		sign.Hide(false);

		rocka.Hide(true);

		slowly = 1;
		for (i=0; i<6; i++) {
			sinus[i] = Random.Range(0, 360);
			// Geese get speeds of 8..12.5 in steps of 0.5 and random bob phases.
			xspeed[i] = 8+Random.Range(0, 10)*0.5f;
		}

		wippebrett.transform.eulerAngles = new Vector3(0,0,22);
		fetched = -1;
		gamemode = -1;
		jumpy = 1;
		chick.transform.position = new Vector3(-4.46f,-4.67f);
		v3 = chick.transform.eulerAngles; 
		v3.x = 0;
		chick.transform.eulerAngles = v3;
		v3 = chick.transform.eulerAngles; 
		v3.y = 0;
		chick.transform.eulerAngles = v3;
		v3 = chick.transform.eulerAngles; 
		v3.z = 0;
		chick.transform.eulerAngles = v3;
		chick.rigidbody.velocity = new Vector3(0,0,0);
		chick.rigidbody.isKinematic = true;
		power = 100;
		fuel = 1;
		dunk = 1;
		chick.RevertToStatic();
		mirror.RevertToStatic();
		goosemirror.RevertToStatic();

		lockchick = 10;
		wippangle = 15;
		v3 = fullpower.transform.position; 
		// The first pickups of a round go 100..399 and 50..349 units ahead.
		v3.x = Random.Range(0,300)+100;
		fullpower.transform.position = v3;
		v3 = fullpower.transform.position; 
		v3.y = Random.Range(0,3);
		fullpower.transform.position = v3;


		v3 = fullspeed.transform.position; 
		v3.x = (Random.Range(0,300)+50);
		fullspeed.transform.position = v3;
		v3 = fullspeed.transform.position; 
		v3.y = Random.Range(0,3)-2;
		fullspeed.transform.position = v3;


		v3 = splash.transform.position; 
		v3.x = -1000;
		splash.transform.position = v3;

		duck = 1;

		GameControl.col = 0;
		placethem = 1;
		GameControl.PlayerX = -4;

		GameControl.regenerate = 0;
		GameControl.rocket = 0;
		burntime = 0;

		// Each scenery tile threshold starts one tile width ahead, with no offset.
		nextround = loopy;
		nextw = loopw;
		nextc = loopc;

		offsetx = 0;
		offw = 0;
		offc = 0;
		lastm = 0;
		meter = 0;

		highalpha=0;
		signcount = 1;
		signmeter = 100;
		d1 = -1;
		d2 = 1;

		loopd = 1;

		v3 = rocket1000.transform.position; 
		v3.x = 1000;
		rocket1000.transform.position = v3;

		// showmeter runs with lastm 0, so it shows a single zero. mixit then lays out the
		// obstacles for the new round.
		showmeter();
		mixit();
		GameControl.specials = 0;
		GameControl.onefish = 1;
	}

	/// <summary>
	/// Shuffles obstacle indexes 0..17 by redrawing until an unused index comes up, then places the
	/// obstacles ahead of the chick. Grass tile changes also call it, which rearranges the course
	/// mid-round.
	/// </summary>
	public virtual void mixit () {
		rando = new int[24];
		mixed = new int[24];
		i = 0;
		while (i<18) {
			ran = Random.Range(0, 18);
			if (rando[ran] == 0) {
				rando[ran] = 1;
				mixed[i] = ran;
				i++;
			}
		}
		cso = 1;


		odis = 40;
		nextobj = chick.transform.position.x+50;
		// odis shrinks by 0.25 and nextobj grows by 0..19 per step, even for skipped obstacles.
		// The first one placed lands at chick x + 75.
		for (i=0; i<18; nextobj+=Random.Range(0,20), odis-=0.25f, i++) {
			// Obstacles within 30 of the chick stay where they are.
			if (obj[mixed[i]].transform.position.x >= chick.transform.position.x-30)
				if (obj[mixed[i]].transform.position.x <= chick.transform.position.x+30) {
					continue;
				}
		
			Vector3 vec = obj[mixed[i]].transform.position; 
			vec.x = 25+i*odis+nextobj;
			obj[mixed[i]].transform.position = vec;
		}
		// The duck sway centres are taken after placement, because Update sways the colliders
		// around these values.
		duck1x = duck1col.transform.position.x;
		duck2x = duck2col.transform.position.x;
	}


	/// <summary>
	/// Rotates through the three sources so up to three clips can overlap. so advances even when
	/// sound is off.
	/// </summary>
	public virtual void sfx (int sound) {
		so++;
		if (so>3) so = 1;
		if (GameControl.soundon == 1) {
			if (so == 1) source1.audio.PlayOneShot(audios[sound]);
			if (so == 2) source2.audio.PlayOneShot(audios[sound]);
			if (so == 3) source3.audio.PlayOneShot(audios[sound]);
		}
	}



	/// <summary>
	/// Prints meter with 1.2 spacing to the right of the camera, using at most the five snum slots.
	/// </summary>
	public virtual void showmeter () {
		Vector3 v3;
		for (i=0; i<5; i++) snum[i].Hide(true);
		if (lastm < 0) lastm = 0;
		cn = ""+meter;
		mp = (int)((0-cn.Length)*0.5f-1);
		for (i=0; i<cn.Length; i++) {
			snum[i].PlayAnim(cn.Substring(i,1));
			v3 = snum[i].transform.position; 
			v3.x = i*1.2f+mp+Camera.main.transform.position.x+10;
			snum[i].transform.position = v3;
			snum[i].Hide(false);
		}

		// At the round start only the first digit shows, at camera x + 9.
		if (lastm <= 0) {
			for (i=1; i<5; i++) snum[i].Hide(true);
			v3 = snum[0].transform.position;
			v3.x = Camera.main.transform.position.x+9;
			snum[0].transform.position = v3;
			snum[0].Hide(false);
		}
	}

	/// <summary>
	/// Awards at most one of the special achievements 14, 15 and 13 per round, checked in that
	/// order, because specials is cleared only by resetvars.
	/// </summary>
	public virtual void achievements() {

		if (GameControl.scoreon == 1) {
			Debug.Log("POST THE SCORE");
		}

		if (GameControl.specials == 0)
			if (GameControl.archiv[14]==0) {
				if (GameControl.chicks[0]==1 && GameControl.chicks[1]==1 && GameControl.chicks[2]==1 && GameControl.chicks[3]==1 && GameControl.chicks[4]==1 && GameControl.chicks[5]==1 ) {
					GameControl.archiv[14]=1;
					GameControl.specials = 14;
					Debug.Log("ALL CHICKS!");
				}
			}
		Debug.Log("samechicks: "+GameControl.samechick);
		if (GameControl.specials == 0)
			if (GameControl.archiv[15]==0) {
				if (GameControl.samechick >= 5) {
					GameControl.samechick = 0;
					GameControl.archiv[15]=1;
					GameControl.specials = 15;
					Debug.Log("5 SAME CHICKS!");
				}
			}
		if (GameControl.specials == 0)
			if (GameControl.archiv[13]==0) {
				if (GameControl.deadfish >= 5) {
					GameControl.archiv[13]=1;
					GameControl.specials = 13;
					Debug.Log("5 FISH!");
				}
			}

		Debug.Log("****************************");

		// Distance flags at 1 are promoted to 2 when gcison is 1.
		for (i=0; i<10; i++) if (GameControl.reachedmeters[i]==1) {
			Debug.Log("OF MeterAchievement: "+reach[i]+", counter "+i);
			if (GameControl.gcison == 1) GameControl.reachedmeters[i] = 2;
		}
		// Specials 10..16 are marked reached once, when first seen set in archiv.
		for (i=10; i<17; i++) if (GameControl.archiv[i]==1 && GameControl.reachedspecials[i]==0) {
			GameControl.reachedspecials[i] = 1;
			Debug.Log(specs[i]);
		}

	}

	/// <summary>
	/// Plays the click sound and clears the button flag.
	/// </summary>
	public virtual void launchfacebook() {
		sfx(13);
		showfacebookbut = 0;
		Debug.Log("launchfacebook");
	}

}
