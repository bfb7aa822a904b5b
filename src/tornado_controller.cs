using UnityEngine;

public class tornado_controller : MonoBehaviour {

	//tornado prefab game
	public GameObject tornado;
	
	//the white's magic point
	public Light magic_point_light;
	private Transform particle_tornado_transform;
	private MagicPlayer white_magic;
	public bool tornado_singing;//a parameter to tell other object that magic point is green;
	private int tornado_singing_cd = 0;//cd for magic point appearing
	
	//tornado's position
	public Vector3 tornado_position;
	
	public bool tornado_attacking = false;//for checking if tornado is working
	private int tornado_cd = 0;//keeping time of tornado

	private Transform magic_point_light_transform;
	
	//magic point's control parameter
	private Transform this_transform;
	private Vector3 camera_transform_right;
	private Vector3 camera_transform_forward;
	private float point_speed = 6f;
	private Vector3 move_direction;
	
	//parameter for tornado characteristic
	public float tornado_range = 5f;
	public float damage_ = 1000f;
	public int tornado_keep_singing = 450;
	public int tornado_lasting = 500;

	//magic level modifier
	public int level;

	void Start () {
		// The tornado always starts locked, even in easy mode, and is unlocked by a kill.
		level = 0;
		
		white_magic = GetComponent<MagicPlayer>();
		
		float angle = Mathf.PI * 2f / 3f;
		float sin_angle = Mathf.Sin(angle);
		float cos_angle = Mathf.Cos(angle);
		camera_transform_right = new Vector3(cos_angle, 0f, sin_angle);
		camera_transform_forward = new Vector3(-sin_angle, 0f, cos_angle);
		
		this_transform = transform;
		magic_point_light_transform = magic_point_light.transform;
	}

	void Update () {
		if(tornado_cd > 0) {
			tornado_cd--;
		}
		else {
			tornado_attacking = false;
		}
	
		//singing for magic point to show
		if(level > 0 
			&& Input.GetKeyDown("y")
			&& !white_magic.is_singing) {
			white_magic.is_singing = true;
			tornado_singing = true;
			
			// A charge that was started earlier is kept and resumed rather than restarted.
			if(tornado_singing_cd <= 0) {
				tornado_singing_cd = tornado_keep_singing;
			}
			
			magic_point_light_transform.localPosition = 0.3f * Vector3.up;
		}
		
		//magic point to be showed
		if(tornado_singing && Input.GetKey("y")) {
			
			//first singing
			if(tornado_singing_cd > 0) {
				tornado_singing_cd--;
				white_magic.is_charging = true;
				
				// In the last few charge frames the shared charge-finish timer is held at 15.
				if(tornado_singing_cd < 5) {
					white_magic.charge_finish_cd = 15;
				}
			}
			//second singing
			else {

				white_magic.is_charging = false;//magic point is showed
				
				// The light shows half the tornado's range while it is being aimed.
				magic_point_light.range = tornado_range / 2f;
				magic_point_light.color = Color.green;
				move_direction = Input.GetAxis("Horizontal") * this_transform.right +
					Input.GetAxis("Vertical") * this_transform.forward;
				magic_point_light_transform.position = 
					magic_point_light_transform.position + 
					point_speed * move_direction * 0.1f;
			}
		}

		//stop end to send out tornado
		if(tornado_singing && Input.GetKeyUp("y")) {

			white_magic.is_charging = false;
			magic_point_light.range = 0f;
			white_magic.is_singing = false;
			tornado_singing = false;
			
			//if have singing enought time, then attack
			if(tornado_singing_cd <= 0) {
				tornado_attacking = true;
				tornado_cd = tornado_lasting;
				// Monsters measure from this stored point, so it does not follow the later moves
				// of the light.
				tornado_position = magic_point_light_transform.position;
			
				Instantiate(tornado, tornado_position, magic_point_light_transform.rotation);
			}
		}
	}
	
	public int damage() {
		return Mathf.CeilToInt(damage_);
	}
}
