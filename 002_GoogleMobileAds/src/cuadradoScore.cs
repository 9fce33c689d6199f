/*
 * Networked score marker. valor is synced from the server, and every frame Update maps it to one
 * of the animations a0 to a3 on banderillas. seLaPuso reports a blue or red hit to the object
 * named ManejadorNivel and adds 1 on non-server instances. The command and RPC pair adds 5 on
 * clients that do not own this object.
 */
using UnityEngine;
using UnityEngine.Networking;

public class cuadradoScore : NetworkBehaviour {
    public GameObject elManejador;
    public GameObject banderillas;

    /// <summary>
    /// As a SyncVar, a value set on the server reaches the clients. A change made only on a client
    /// stays local until the server sends the value again.
    /// </summary>
    [SyncVar]
    public int valor;

    void Start()
    {
    }
        void Update () {
        // seLaPuso uses elManejador, so this lookup (or a value set in the Inspector) must happen
        // before any hit is reported.
        elManejador = GameObject.Find("ManejadorNivel");
        // Mapping of valor: 0 plays a0; 1, 5 and 6 play a1; 2, 10 and 12 play a2; 3, 15 and 18
        // play a3. Any other value plays nothing that frame.
        if (valor == 0)
        {
            banderillas.GetComponent<Animation>().Play("a0");
        }
        if(valor == 1)
        {
            banderillas.GetComponent<Animation>().Play("a1");
        }
        if(valor == 2)
        {
            banderillas.GetComponent<Animation>().Play("a2");
        }
        if(valor == 3)
        {
            banderillas.GetComponent<Animation>().Play("a3");
        }

        if (valor == 5)
        {
            banderillas.GetComponent<Animation>().Play("a1");
        }

        if (valor == 10)
        {
            banderillas.GetComponent<Animation>().Play("a2");
        }
        if (valor == 15)
        {
            banderillas.GetComponent<Animation>().Play("a3");
        }


        if (valor == 6)
        {
            banderillas.GetComponent<Animation>().Play("a1");
        }
        if (valor == 12)
        {
            banderillas.GetComponent<Animation>().Play("a2");
        }
        if (valor == 18)
        {
            banderillas.GetComponent<Animation>().Play("a3");
        }
    }
    public void seLaPuso(Color colorcillo)
    {
        // Colors are compared exactly, so only Color.blue or Color.red send a message; any other
        // color only affects valor.
        if(colorcillo == Color.blue)
        {
            elManejador.SendMessage("puntitoBlue");
        }
        if (colorcillo == Color.red)
        {
            elManejador.SendMessage("puntitoRed");
        }
        
        if (!isServer)
        {
            valor += 1;
        }

    }


    /// <summary>
    /// A Command runs on the server when a client calls it, and UNET requires the Cmd prefix. The
    /// isServer check returns early anywhere else.
    /// </summary>
    [Command]
    public void Cmd_seLaPusoCommand()
    {
        if (!isServer)
        { return; }
        Rpc_seLaPuso_cliente();
    }

    [ClientRpc]
    public void Rpc_seLaPuso_cliente()
    {
        
        // A client that does not own this object adds 5, so a value of 0 becomes 5 and shows a1.
        if (!isLocalPlayer)
        { valor += 5; }
    }
}
