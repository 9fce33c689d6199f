/*
 * Moves this object with the arrow keys each frame and turns bulletMedio to face the pressed
 * direction. Space fires a bullet that flies forward at 14 units per second and is destroyed after
 * two seconds.
 */
using UnityEngine;

public class DemoPlayerMovimiento : MonoBehaviour {

    public float x, z, y;
    public GameObject bulletPrefab;
	public Transform bulletSpawn;
	public GameObject bulletMedio;
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
			x = Time.deltaTime * -5;
			bulletMedio.transform.rotation = Quaternion.Euler (0f,270f,0f);

        }
        else
        {
            x = 0;
        }
        // This is checked after the left branch, so with both keys held right wins. The step
        // scales with frame time: at a deltaTime of 0.02, x is 0.1.
        if (Input.GetKey(KeyCode.RightArrow))
        {
			x = Time.deltaTime * 5;
			bulletMedio.transform.rotation = Quaternion.Euler (0f,90f,0f);
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
			z = Time.deltaTime * 5;
			bulletMedio.transform.rotation = Quaternion.Euler (0f,0f,0f);
        }
        else
        {
            z = 0;
        }
        // Down likewise overrides up when both are held.
        if (Input.GetKey(KeyCode.DownArrow))
        {
			z = Time.deltaTime * -5;
			bulletMedio.transform.rotation = Quaternion.Euler (0f,180f,0f);
        }

        transform.Translate(x, y, z);
		if (Input.GetKeyDown (KeyCode.Space)) {
			CmdFire ();

		}
    }

	void CmdFire() {
		GameObject bullet = (GameObject)Instantiate (
			bulletPrefab,
			bulletSpawn.position,
			bulletSpawn.rotation);

		// Add velocity to the bullet
		bullet.GetComponent<Rigidbody>().velocity = bullet.transform.forward * 14;

		Destroy(bullet, 2.0f);
	}

}
