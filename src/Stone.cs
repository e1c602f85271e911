/*
 * A thrown stone circles the world origin. A Kind_01 stone that receives AttackBoss then homes in
 * on the object tagged tag_boss and bursts on contact, spawning effect_stone. Every stone destroys
 * itself 5 seconds after Start, whether it hits or not.
 */
using UnityEngine;

public class Stone : MonoBehaviour {
	
	private enum AudioKind{
		Audio_Stone,
		Audio_StoneEffect
	}
	
	public enum Kind{
		Kind_00,
		Kind_01,
		Kind_02
	}
	
    public AudioClip audio_stone;
    public AudioClip audio_stoneEffect;
	
	private bool attack = false;
	private bool isAttack =false;
	private bool lbv_trace = false;
	
	public float speed = 10.0f;
	
	private float lfv_traceSpeed = 10.0f;
	
	
	private GameObject lobjv_boss;
	
	public GameObject effect_stone;
	
	public Kind kind;
	
	private void PlayAudio( AudioKind audioKind )
    {
        if ( !Global.data.DataReadBool( "sound", true ) )
        {
            return;
        }

        switch ( audioKind )
        {
            case AudioKind.Audio_Stone:
                audio.clip = audio_stone;
                audio.loop = true;
                audio.Play ();
                break;
			case AudioKind.Audio_StoneEffect:
				audio.clip = audio_stoneEffect;
				audio.loop = false;
				audio.Play ();
                break;
        }
    }
	
	void Start(){
		
		lobjv_boss = GameObject.FindGameObjectWithTag ("tag_boss");

		Destroy(gameObject,5f);
		
		PlayAudio(AudioKind.Audio_Stone);

		// Only Kind_01 stones accept AttackBoss; the others orbit until their timer runs out.
		if(kind==Kind.Kind_01){
			isAttack=true;
		}
				
	}
		
	// Update is called once per frame
	void Update ()
	{
		if(!lbv_trace){
			transform.RotateAround (Vector3.zero, Vector3.up, speed * Time.deltaTime);
		}else{
			// The Lerp factor is lfv_traceSpeed times deltaTime, so at 60 fps each frame covers
			// about a sixth of the remaining gap, and the stone slows as it nears the boss.
			transform.position = Vector3.Lerp(transform.position,lobjv_boss.transform.position,lfv_traceSpeed*Time.deltaTime);
		}
    }
	
		public void AttackBoss(){
		if(!isAttack){
			return;	
		}
		// Tracing starts once; later calls change nothing.
		if(!attack){
		    attack =true;
		    lbv_trace=true;
		}
	}
	
	void OnTriggerEnter(Collider collider){
		switch ( collider.tag )
        {
            case "tag_boss":
                Destroy(this.gameObject);
				PlayAudio(AudioKind.Audio_StoneEffect);
				// Destroy takes effect at the end of the frame, so the lines below still run. The
				// burst appears one unit above the stone.
				Instantiate(effect_stone,new Vector3(transform.position.x,transform.position.y+1,transform.position.z),Quaternion.identity);
                break;
        }
	}
}
