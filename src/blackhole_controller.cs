using UnityEngine;

public class blackhole_controller : MonoBehaviour {//keeping time for particle system is start lift time
	
	//the white's magic point
	public bool black_singing;//a parameter to tell other object that magic point is gray;
	private int black_singing_cd = 0;//cd for magic point appearing
	
	//magic point's control parameter
	private Transform magic_point_light_transform;
	private Transform this_transform;
	private Vector3 camera_transform_right;
	private Vector3 camera_transform_forward;
	private float point_speed = 6f;
	private Vector3 move_direction;
	
	//general magic player
	private MagicPlayer white_magic;
	public is_hard is_hard_;
	
	//the magic point light
	public Light magic_point_light;
	
	//the black hole game object
	private GameObject black_hole;
	
	private SphereCollider hole_collider;
	//the black hole particle system
	public ParticleSystem particle_black_hole;
	private Transform particle_black_hole_transform;
	
	//black hole parameter
	public float black_hole_range = 3.0f;
	public int black_hole_keeping = 90;
	private int black_hole_cd = 0;
	
	//black damage parameter
	public float black_damage = 50000;
	
	//color light range modifier
	public int black_keep_singing = 150;
	
	//magic level modifier
	public int level;//increasing keeping time
	
	void Start () {
		if(is_hard_.easy) {
			level = 1;
		}
		else {
			level = 0;
		}
		black_hole = GameObject.FindWithTag("black");//the black hole game object;
				
		white_magic = GetComponent<MagicPlayer>();
		
		// Particle speed is range divided by lifetime, so particles just reach the edge of the
		// hole as they die; with range 3 and lifetime 1.5 the speed is 2.
		particle_black_hole.startSpeed = black_hole_range / particle_black_hole.startLifetime;
		particle_black_hole_transform = particle_black_hole.transform;
		
		this_transform = transform;
		magic_point_light_transform = magic_point_light.transform;
		
		float angle = Mathf.PI * 2f / 3f;
		float sin_angle = Mathf.Sin(angle);
		float cos_angle = Mathf.Cos(angle);
		camera_transform_right = new Vector3(cos_angle, 0f, sin_angle);
		camera_transform_forward = new Vector3(-sin_angle, 0f, cos_angle);
		
		hole_collider = black_hole.GetComponent<SphereCollider>();
	}
	
	public int damage () {
		float factor = Random.value;
		
		//the damage of monster atteced by black hole has three level
		if(factor > 0.8f) factor= 0.8f;
		else if(factor > 0.2f) factor = 1;
		else factor = 1.5f;
		
		// With a base of 50000 the three results are 40000 (20% chance), 50000 (60%) and 75000
		// (20%).
		return Mathf.CeilToInt(black_damage * factor);
	}
	
	void Update () {
		//cd update and sent some parameter to other object
		if(black_hole_cd > 0) {
			black_hole_cd--;
			// While the hole is active the particles are pinned to the hole's origin and their
			// speed follows any range growth from kills.
			particle_black_hole_transform.localPosition = Vector3.zero;
			particle_black_hole.startSpeed = black_hole_range / particle_black_hole.startLifetime;
			particle_black_hole.maxParticles = 1000;
		}
		else {
			
			// When the hole has expired its collider shrinks to zero, so monsters stop getting
			// trigger hits from it.
			hole_collider.radius = 0f;
			particle_black_hole.maxParticles = 0;
		}
		
		
		//singing to control the magic point positon
		if(level > 0 && Input.GetKeyDown("i")
			&& !white_magic.is_singing) {
			white_magic.is_singing = true;
			// Charge time is one frame per keeping tick, so the hole charges for as many frames as
			// it later lasts.
			black_singing_cd = black_hole_keeping;
			black_singing = true;
			
			magic_point_light_transform.localPosition = 0.3f * Vector3.up;
		}
		
		//singing for black hole
		if(black_singing && Input.GetKey("i")) {
			
			//first singing to gather light
			if(black_singing_cd > 0) {
				black_singing_cd--;
				white_magic.is_charging = true;//telling other object to sing
				
				// In the last few charge frames the shared charge-finish timer is held at 15.
				if(black_singing_cd < 5) {
					white_magic.charge_finish_cd = 15;
				}
			}
			
			//second singing to send out black hole
			else {
				white_magic.is_charging = false;
				
				magic_point_light.range = black_hole_range;
				magic_point_light.color = Color.gray;
				// Moving the point uses the player's own axes, so the hole is aimed relative to
				// where the player faces.
				move_direction = Input.GetAxis("Horizontal") * this_transform.right +
					Input.GetAxis("Vertical") * this_transform.forward;
				magic_point_light_transform.position = 
					magic_point_light_transform.position + 
					point_speed * move_direction * 0.1f;
			}
		}
		
		//singing end to send out black hole after ... second
		if(black_singing && Input.GetKeyUp("i")) {
			white_magic.is_charging = false;
			magic_point_light.range = 0;//magic point stop to be brighted
			white_magic.is_singing = false;
			black_singing = false;
			
			
			// Releasing early drops the charge with no hole; the hole only appears if the charge
			// counter has run out.
			if(black_singing_cd <= 0) {
				//seting the black hole to mark black hole range
				hole_collider.radius = black_hole_range;
				black_hole.transform.position = magic_point_light_transform.position;
				black_hole_cd = black_hole_keeping;
			}
		}
	}
}
