/*
 * Casts a hold-to-aim explosion on the u key: holding counts down and then steers a light marker,
 * and release spawns one of three effects there and sets the damage that damage() reports.
 */
using UnityEngine;

public class ExplosionController : MonoBehaviour {
	public Light magic_plot_light;
	
	public GameObject Effekt1;
	public GameObject Effekt2;
	public GameObject Effekt3;
	
	public Texture2D itemTexture;
	public int explosion_keep_singing = 10;
	
	private MagicPlayer white_magic;
	
	public bool explosion_singing;
	private int explosion_singing_cd;
	public bool explosing;
	
	public float real_explosion_damage = 6000f;
	public float explosion_damage = 6000f;
	public float explosion_range = 3f;
	private float spot_speed = 6.0f;
	
	private Vector3 move_direction;
	private float angle;
	private float sin_angle;
	private float cos_angle;
	private Vector3 camera_transform_right;
	private Vector3 camera_transform_forward;
	
	private Transform this_transform;
	private Transform magic_plot_light_transform;
	
	public int level;
	
	/*****************************
	 *level:0 skill is locked!   *
	 *		1 skill can be use   *
	 *			explosion is small
	*****/


	public void Start () {
		level = 1;
		
		white_magic = gameObject.GetComponent<MagicPlayer>();
		angle = Mathf.PI*2/3;
		sin_angle = Mathf.Sin(angle);
		cos_angle = Mathf.Cos(angle);
		
		
		
		// With angle 2π/3, cos is -0.5 and sin about 0.866, so right is (-0.5,0,0.866) and forward
		// is (-0.866,0,-0.5).
		camera_transform_right = new Vector3(cos_angle,0.0f, sin_angle);
		camera_transform_forward = new Vector3(-sin_angle, 0.0f, cos_angle);
		
		this_transform = transform;
		magic_plot_light_transform = magic_plot_light.transform;
	}
	
	public void Main(){
		
	}
	
	public void OnGUI(){
	}
		
	
	public void Update () {
		
		// This is cleared every frame, so other code sees it true only on the release frame that
		// spawned an effect.
		explosing = false;
		// Casting starts only when the MagicPlayer is not already singing, so another spell
		// holding is_singing blocks it.
		if(level>0 && Input.GetKeyDown("u") && white_magic.is_singing == false ){
			white_magic.is_singing = true;
			explosion_singing = true;
			explosion_singing_cd = explosion_keep_singing;
			magic_plot_light_transform.localPosition = 0.3f*Vector3.up;
		}
		if(explosion_singing == true && Input.GetKey("u")){
			// The press frame also passes this check, so with the default 10 the countdown reaches
			// 0 after ten held frames.
			if(explosion_singing_cd > 0){
				explosion_singing_cd --;
				white_magic.is_charging = true;
				if(explosion_singing_cd < 5){
					white_magic.charge_finish_cd = 15;
				}
			}
			else{
				white_magic.is_charging = false;
				magic_plot_light.range = explosion_range;
				magic_plot_light.color = Color.yellow;
				move_direction = Input.GetAxis("Horizontal") * this_transform.right + Input.GetAxis("Vertical") * this_transform.forward;
				// Moves the marker along this object's axes, up to 0.6 units per frame at full
				// axis input.
				magic_plot_light_transform.position = magic_plot_light_transform.position + spot_speed  *move_direction * 0.1f;
			}
		}
		if(explosion_singing == true && Input.GetKeyUp("u")){
			white_magic.is_charging = false;
			magic_plot_light.range = 0;
			white_magic.is_singing = false;
			explosion_singing = false;
			// Releasing before the countdown ends cancels the cast without an explosion.
			if(explosion_singing_cd <= 0){
				float rand = Random.value;
				// Rolls about 20% Effekt1 at 0.8x damage, 60% Effekt2 at 1x and 20% Effekt3 at
				// 1.5x.
				if(rand > 0.8){
					Instantiate(Effekt1,magic_plot_light_transform.position,magic_plot_light_transform.rotation);
					real_explosion_damage = explosion_damage*0.8f;
				}				
				else if(rand > 0.2){
					Instantiate(Effekt2,magic_plot_light_transform.position,magic_plot_light_transform.rotation);
					real_explosion_damage = explosion_damage;
				}
				else{
					Instantiate(Effekt3,magic_plot_light_transform.position,magic_plot_light_transform.rotation);
					real_explosion_damage = explosion_damage*1.5f;
				}
				
				explosing = true;
			}
			
		}
	}

	public float damage(){
		// At level 1, with the default 6000 and the 1.5x roll, this gives 9000 + 600 = 9600.
		return real_explosion_damage+level*600;
	}

}
