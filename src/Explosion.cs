/*
 * Stamps the effect's name with the frame count so Update can find its ExploLight child, shrink
 * its range and schedule destruction.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{   
	private string FxName;

	public void Awake()
	{
		name = "FxExplo" + Time.frameCount;
		FxName = name;
	}


	public void Main()
	{
	}

    public void Update()
	{
        //エフェクトの光り制御
        GameObject.Find(FxName + "/ExploLight").light.range
            -= 6.5f * Time.deltaTime;


		//廃棄制限時間
        Destroy(gameObject, 5.0f);
	}

}
