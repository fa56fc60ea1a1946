/*
 * Makes a fish leap and tilt while the game is unpaused and the player is nearby, with height
 * driven by real time elapsed since Start.
 */
using System;
using UnityEngine;

[Serializable]
public class FishJump : MonoBehaviour
	{
	private GameControl gc;
	private float starttime; // start time of the animation
	private float rota;
	private float rotb;
///////////////////////////////////////////////////////////////////////////////////////////
	public virtual void Start()
		{
		starttime =  Time.realtimeSinceStartup; // sets the relative start time
		}
///////////////////////////////////////////////////////////////////////////////////////////
	public virtual void Update () 
			{
		if (GameControl.pausemode==0)
				{
				// The fish freezes unless the player's x lies strictly within 25 units of it.
				if (GameControl.PlayerX <= transform.position.x - 25 || GameControl.PlayerX >= transform.position.x + 25) return; 
				rota=Mathf.Abs(Mathf.Sin((Time.realtimeSinceStartup - starttime) * 2));
				Vector3 position = transform.position;
				// rota stays in 0..1, so y swings between -13 and -5; for example |sin| = 0.5
				// gives -9.
				position.y = -13 + (rota * 8);
				transform.position = position;
				transform.eulerAngles = new Vector3 (0, 0, rotb);
				// Below -10 the tilt resets to 90 every frame. Above it, rotb falls 100 degrees
				// per second until it passes -90.
				if (transform.position.y < -10) rotb=90;
				if(rotb>-90) rotb-=Time.deltaTime * 100;
				}
			}
		}
