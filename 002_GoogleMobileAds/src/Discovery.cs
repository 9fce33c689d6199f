using UnityEngine;
using UnityEngine.Networking;

public class Discovery : NetworkDiscovery{
	// Use this for initialization
	public void Awake () {
		Initialize();
	}
	public override void OnReceivedBroadcast(string fromAddress, string data)
	{
		// Passes when either value is non-null, not only when both are.
		if(fromAddress != null || data != null){
			base.OnReceivedBroadcast(fromAddress, data);
			// Joins the first host heard while no client is started; later broadcasts are ignored
			// until the client stops.
			if (!NetworkManager.singleton.IsClientConnected() && NetworkManager.singleton.client == null)
			{

				NetworkManager.singleton.networkAddress = fromAddress;
				NetworkManager.singleton.StartClient();

			}
		}
	}
}
