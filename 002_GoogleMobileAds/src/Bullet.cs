/*
 * Deals damage when a networked bullet hits something. A hit on a Player-tagged object with a
 * Health component deals 10, disables the bullet's sphere collider and sends AddKill to the
 * shooter stored by objetoPegador. A hit on an Enemigo-tagged object deals 100. Any collision
 * destroys the bullet.
 */
using UnityEngine.Networking;
using UnityEngine;


public class Bullet : NetworkBehaviour
{
    public GameObject player;

    public int variable;

   

    void Start()
    {
    }



/// <summary>
/// Stores the shooter that receives AddKill; it has to be set before a Player hit.
/// </summary>
public void objetoPegador(GameObject x){player=x;}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            GameObject health = collision.gameObject;
            Health healthScript = health.GetComponent<Health>();

            if (healthScript != null)
            {
                healthScript.TakeDamage(10);
                // Starting from 0, variable becomes 1, AddKill is sent and variable resets to 0,
                // so each Player hit sends one AddKill.
                variable=variable+1;
                (GetComponent(typeof(SphereCollider)) as Collider).enabled = false;  //desactiva el collider
                if (variable==1){
                	player.SendMessage("AddKill");  // manda mensaje a player para que añada un asesinato
                	variable=0;}
            }
            
        }

        if (collision.gameObject.tag == "Enemigo")  // si colisiona con un enemigo le quita 100 de vida
        {
            GameObject health = collision.gameObject;
            Health healthScript = health.GetComponent<Health>();
            healthScript.TakeDamage(100);
        }
        Destroy(gameObject); // me borro al hacer cualqueir colision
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
