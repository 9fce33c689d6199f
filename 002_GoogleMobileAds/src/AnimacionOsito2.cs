/*
 * Turns a networked character to face the way the arrow keys point and animates it, for the local
 * player only. Each FixedUpdate sets its facing from the pressed key and plays correr, or plays
 * parado when no arrow is held. No state is written to the network.
 */
using UnityEngine.Networking;
using UnityEngine;

public class AnimacionOsito2 : NetworkBehaviour
{
	void Start ()
	{
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
			if (!isLocalPlayer)
        {
            return;
        }

// Keys are checked in the order right, left, up, down, so when several are held the last one wins:
// right plus down faces 180.
if (Input.GetKey("right")){
	transform.rotation = Quaternion.Euler(0f, 90, 0f);
		GetComponent<Animation>().Play("correr");
		}
		if (Input.GetKey("left")){
			transform.rotation = Quaternion.Euler(0f, 270, 0f);  //se giro 0,270,0
		
				GetComponent<Animation>().Play("correr");
		}
if (Input.GetKey("up")){
	transform.rotation = Quaternion.Euler(0f, 360, 0f);
				GetComponent<Animation>().Play("correr");
		}

	if (Input.GetKey("down")){
		transform.rotation = Quaternion.Euler(0f, 180, 0f);
				GetComponent<Animation>().Play("correr");
		}
		if ((!Input.GetKey("right"))&&(!Input.GetKey("up"))&&(!Input.GetKey("down"))&&(!Input.GetKey("left"))){
		
				GetComponent<Animation>().Play("parado");
		}
	}


    void UNetVersion()
    {
    }

         public override bool  OnSerialize (NetworkWriter writer, bool forceAll)
        {
            return false;
        }

            public override void  OnDeserialize (NetworkReader reader, bool initialState)
        {
        }
}
