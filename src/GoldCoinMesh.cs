using UnityEngine;

public class GoldCoinMesh : MonoBehaviour {

    public Mesh meshWhite;

    public Mesh meshGold;

    public AudioClip[] coinAudio;

	// Use this for initialization
	void Start () {
	
	}
	
	
	
}
