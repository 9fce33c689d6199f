// A stand-in for UNet (UnityEngine.Networking) in one process that is the host: server and local
// client at once. Commands and ClientRpcs run where they are called; SyncVar hooks are called by
// EngineHost after each frame in which the field changed.
using System;
using System.Linq;

namespace UnityEngine.Networking
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SyncVarAttribute : Attribute
    {
        public string hook;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class CommandAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ClientRpcAttribute : Attribute
    {
    }

    public class NetworkWriter
    {
    }

    public class NetworkReader
    {
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        /// <summary>
        /// True for every behaviour while the host runs, spawned or not, unlike UNet, where it
        /// holds only for objects spawned on an active server.
        /// </summary>
        public bool isServer
        {
            get { return NetworkServer.active; }
        }

        public bool isLocalPlayer
        {
            get { return EngineHost.localPlayer != null && gameObject == EngineHost.localPlayer; }
        }

        public virtual void OnStartServer()
        {
        }

        public virtual bool OnSerialize(NetworkWriter writer, bool initialState)
        {
            return false;
        }

        public virtual void OnDeserialize(NetworkReader reader, bool initialState)
        {
        }
    }

    public static class NetworkServer
    {
        public static bool active { get; internal set; }

        /// <summary>
        /// Only runs OnStartServer; unlike UNet, it sends nothing to any client.
        /// </summary>
        public static void Spawn(GameObject obj)
        {
            if (!active)
            {
                return;
            }
            foreach (NetworkBehaviour b in obj.components.OfType<NetworkBehaviour>().ToArray())
            {
                EngineHost.Protect(b.OnStartServer);
            }
        }
    }

    public class NetworkStartPosition : MonoBehaviour
    {
    }

    public class NetworkClient
    {
    }

    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager singleton;

        public GameObject playerPrefab;
        public string networkAddress = "localhost";
        public NetworkClient client;

        void Awake()
        {
            singleton = this;
        }

        // Starts the server, runs OnStartServer on the scene's network behaviours, then spawns the
        // local player at a NetworkStartPosition or the origin.
        public void StartHost()
        {
            NetworkServer.active = true;
            client = new NetworkClient();
            foreach (NetworkBehaviour b in FindObjectsOfType<NetworkBehaviour>())
            {
                EngineHost.Protect(b.OnStartServer);
            }
            if (playerPrefab != null)
            {
                NetworkStartPosition start = FindObjectOfType<NetworkStartPosition>();
                Vector3 position = start == null ? Vector3.zero : start.transform.position;
                EngineHost.localPlayer = (GameObject)Instantiate(playerPrefab, position, Quaternion.identity);
                NetworkServer.Spawn(EngineHost.localPlayer);
            }
            Debug.Log("Host started");
        }

        public void StartClient()
        {
            client = new NetworkClient();
            Debug.Log("Client connected to " + networkAddress);
        }

        /// <summary>
        /// True once StartClient or StartHost has made a client, unlike UNet, which also needs that
        /// client to be connected.
        /// </summary>
        public bool IsClientConnected()
        {
            return client != null;
        }
    }

    // Every frame each listening discovery hears every broadcasting one in the process.
    public class NetworkDiscovery : MonoBehaviour
    {
        public string broadcastData = "HELLO";
        public bool isServer;
        public bool isClient;

        public bool Initialize()
        {
            return true;
        }

        public bool StartAsServer()
        {
            isServer = true;
            return true;
        }

        public bool StartAsClient()
        {
            isClient = true;
            return true;
        }

        public virtual void OnReceivedBroadcast(string fromAddress, string data)
        {
        }
    }
}
