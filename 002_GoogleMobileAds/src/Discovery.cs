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
			// Joins the first host heard while not connected; later broadcasts are ignored until
			// the connection ends.
			if (!NetworkManager.singleton.IsClientConnected())
			{

				NetworkManager.singleton.networkAddress = fromAddress;
				NetworkManager.singleton.StartClient();

			}
		}
	}
}
