using UnityEngine;

public class icewall_controller : MonoBehaviour {
	
	//the white's magic point
	public bool icewall_singing;//a parameter to tell other object that magic point is blue;
	private int icewall_singing_cd = 0;//cd for magic point appearing
	
	//magic point's control parameter
	private Transform magic_point_light_transform;
	private Transform this_transform;
	private Vector3 camera_transform_right;
	private Vector3 camera_transform_forward;
	
	//general magic player
	private MagicPlayer white_magic;
	
	//useful for attackin monster
	public GameObject icewall;
	private Transform white_transform;
	public Vector3 icewall_position;
	public bool icewall_attacking;
	public float icewall_distance = 1.7f;
	public float icewall_attack_range = 2f;
	public int damage_ = 100;
	private int icewall_cd = 0;
	public int icewall_keeping = 16;
	private float attack_angle;
	public Vector3 attack_direction;
	private float angle;
	private float sin_angle;
	private float cos_angle;
	public int icewall_keep_singing = 20;
	
	public int level;
	
	public is_hard is_hard_;
	
	//the magic point light
	public Light magic_point_light;
	
	void Start() {
		if(is_hard_.easy) {
			level = 1;
		}
		else {
			level = 0;
		}
		
		this_transform = transform;
		
		white_magic = GetComponent<MagicPlayer>();
		white_transform = transform;
		
		angle = Mathf.PI * 2f / 3f;
		sin_angle = Mathf.Sin(angle);
		cos_angle = Mathf.Cos(angle);
		camera_transform_right = new Vector3(cos_angle, 0f, sin_angle);
		camera_transform_forward = new Vector3(-sin_angle, 0f, cos_angle);
		
		magic_point_light_transform = magic_point_light.transform;
	}
	
	void Update () {
		//comptute the keeping time of ice wall
		if(icewall_cd > 0) {
			// The ice wall's damage window lasts icewall_keeping frames after a cast.
			icewall_cd--;
		}
		else {
			//with these methods to prevent ice wall to move with white
			icewall_attacking = false;
		}
		
		
		//singing for attack speed
		if(level > 0
			&& Input.GetKeyDown("m")
			&& !white_magic.is_singing) {
			white_magic.is_singing = true;
			icewall_singing = true;
			icewall_singing_cd = icewall_keep_singing;
		}
		
		//singing for magic point to show
		if(icewall_singing && Input.GetKey("m")) {
			
			//first singing
			if(icewall_singing_cd > 0) {
				icewall_singing_cd--;
				white_magic.is_charging = true;
				
				if(icewall_singing_cd < 5) {
					white_magic.charge_finish_cd = 15;
				}
			}
			//second singing
			else {

				white_magic.is_charging = false;//magic point is showed
				
				magic_point_light_transform.localPosition = Vector3.zero;
				magic_point_light.range = icewall_attack_range;
				magic_point_light.color = Color.blue;

				//update the ice wall attack direction
				icewall_attacking = false;
				if(Input.GetKeyDown("w")) {
					icewall_attacking = true;
					// The angles are chosen so that subtracting 240 when spawning gives 0 for
					// forward, 180 for back, -90 for left and +90 for right relative to the
					// player's yaw.
					attack_angle = 180 + 60;
					attack_direction = this_transform.forward;
				}
				if(Input.GetKeyDown("s")) {
					icewall_attacking = true;
					attack_angle = 60;
					attack_direction = -this_transform.forward;
				}
				if(Input.GetKeyDown("a")) {
					icewall_attacking = true;
					attack_angle = 90 + 60;
					attack_direction = - this_transform.right;
				}
				if(Input.GetKeyDown("d")) {
					icewall_attacking = true;
					attack_angle = 90 + 180 + 60;
					attack_direction = this_transform.right;
				}
		
				//if keyboard's arrow is pressed, attack monster
				if(icewall_attacking) {
					
					icewall_cd = icewall_keeping;
					magic_point_light.range = 0;
					
					white_magic.is_charging = false;
					white_magic.is_singing = false;
					icewall_singing = false;

					//send out the ice wall
					icewall_position = white_transform.position + icewall_distance * attack_direction;
					Instantiate(icewall, icewall_position, Quaternion.AngleAxis(this_transform.eulerAngles.y + attack_angle - 240, Vector3.up));
				}
			}
		}
		
		//singing end to send out ice wall
		if(icewall_singing && Input.GetKeyUp("m")) {
			magic_point_light.range = 0;
			
			white_magic.is_charging = false;
			white_magic.is_singing = false;
			icewall_singing = false;
		}
	}
	
	public int damage() {
		// Each level adds 20, so level 3 gives 100 + 60 = 160.
		return damage_ + level * 20;
	}
}
