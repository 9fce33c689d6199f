using UnityEngine;

public class musicaPresentacionscript : MonoBehaviour {
    public AudioClip preseAudio;
    public AudioSource fuenteAudio;

    void Awake()
    {
        // Kept across scene loads, so the music carries on into later scenes until the object is
        // destroyed.
        DontDestroyOnLoad(this.gameObject);
    }
    // Use this for initialization
    void Start () {
        fuenteAudio = GetComponent<AudioSource>();
        fuenteAudio.clip = preseAudio;
        fuenteAudio.Play();

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
