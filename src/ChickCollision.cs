/*
 * Turns the chick's collisions into shared GameControl state. Each known tag sets a code in col
 * (stone 1 to fish 5). Every tag except fish resets deadfish. Stone, tree and fish can also log a
 * first-time archiv entry through specials.
 */
using System;
using UnityEngine;

[Serializable]
public class ChickCollision : MonoBehaviour
{
	private GameControl gc;

	public virtual void OnCollisionEnter(Collision collision)
		{
		if (collision.gameObject.tag == "stone") 
				{
				Debug.Log("stone");
				GameControl.deadfish = 0;
				GameControl.col = 1;
				// The archiv entry is marked only once, and only while no other special is
				// pending, so specials holds one value at a time.
				if (GameControl.archiv[11] == 0 && GameControl.specials == 0) {GameControl.archiv[11] = 1; GameControl.specials = 11; }
				}
		if (collision.gameObject.tag == "tree") 
				{
				Debug.Log("tree");
				GameControl.deadfish = 0;
				GameControl.col = 2;
				if (GameControl.archiv[12] == 0 && GameControl.specials == 0) {GameControl.archiv[12] = 1; GameControl.specials = 12; }
		}
			if (collision.gameObject.tag == "island") 
					{
					Debug.Log("island");
					GameControl.deadfish = 0;
					GameControl.col = 3;
			}
			if (collision.gameObject.tag == "duck") 
					{
					Debug.Log("dug");
					GameControl.deadfish = 0;
					GameControl.col = 4;
			}
			if (collision.gameObject.tag == "fish") 
					{
					Debug.Log("fish");
					// onefish works as a one-shot latch: deadfish rises by one, and later fish
					// hits add nothing until onefish is set to 1 again.
					if(GameControl.onefish==1)
							{
							GameControl.deadfish++;
							GameControl.onefish=0;
							}
					GameControl.col = 5;
					if (GameControl.archiv[10] == 0 && GameControl.specials == 0) {GameControl.archiv[10] = 1; GameControl.specials = 10; }
			}
		} // void
} // class
