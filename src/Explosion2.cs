/*
 * Stamps the effect's name with the frame count and turns it to a random yaw, then shrinks its
 * ExploLight child's range each frame and schedules destruction.
 */
using UnityEngine;

public class Explosion2 : MonoBehaviour
{   
	private string FxName;

	public void Awake()
	{
		name = "FxExplo" + Time.frameCount;
		FxName = name;
		GameObject.Find(FxName).transform.eulerAngles=new Vector3(0,Random.Range(0,360),0);
	}


	public void Main()
	{
	}
	
    public void Update ()
	{
        //エフェクトの光り制御
        GameObject.Find(FxName + "/ExploLight").light.range
            -= 6.5f * Time.deltaTime;

        //廃棄制限時間
        Destroy(gameObject,5.0f);
	}

}
