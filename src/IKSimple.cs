/*
 * Bends a bone chain toward a target by scaling every inner joint's bend with one shared factor.
 * It searches for the factor that makes the root-to-tip distance match the root-to-target
 * distance, then swings the root so the tip points at the target. Each joint's axis, angle and
 * local rotation are captured before anything is written, so every iteration rebuilds the pose
 * from the same start.
 */
using UnityEngine;

public class IKSimple : IKSolver {
	public int maxIterations = 100; //最大反復回数

	public override void Solve (Transform[] bones, Vector3 target) {
		
		Transform tipBone		= bones[bones.Length-1];							//動かしたい関節
		Vector3[] normal		= new Vector3[bones.Length-2];
		float[] baseAngle		= new float[bones.Length-2];
		Quaternion[] baseRot	= new Quaternion[bones.Length-2];
		for(int i=0;i<bones.Length-2;i++){																			//目標に近い関節から順に処理				
			normal[i]	= Vector3.Cross( bones[i+1].position - bones[i].position, bones[i+2].position - bones[i+1].position );	//接する三角形の法線ベクトル
			// The normal is kept in bones[i]'s space, the frame in which bones[i+1]'s local
			// rotation is premultiplied when bones[i] is its parent.
			normal[i]	= Quaternion.Inverse(bones[i].rotation)*normal[i];
			normal[i]	= normal[i].normalized;
			
			//各関節の角度(接する三角形の２辺の角度)
			baseAngle[i]	= Vector3.Angle( bones[i+1].position-bones[i].position, bones[i+1].position-bones[i+2].position );
			baseRot[i]		= bones[i+1].localRotation;																//関節の角度
		}
		
		
		//ボーンの長さ
	
		float[] boneLength	= new float[bones.Length-1];
		float totalLength	= 0;
		for(int i=0;i<bones.Length-1;i++){
			boneLength[i]	= (bones[i+1].position - bones[i].position).magnitude;
			totalLength		+= boneLength[i];
		}
		// Tolerance is 0.1% of chain length. For example, segments of 1 and 2 stop once the two
		// distances differ by 0.003 or less.
		positionAccuracy	= totalLength*0.001f;
		
		//根元からの現在位置と目標位置の距離
		float preDistance	= (tipBone.position - bones[0].position).magnitude ;	//前回からの変化を見るため
		float distance		= (target - bones[0].position).magnitude ;				//ターゲットとの距離
		
		float baseA,baseB ;
		
		//マイナス側なのか整えるかフラグ
		bool minus	= false;
		bool hokan	= false;
		
		//補間状態の管理。マイナスか1か
		if(distance>preDistance){
			minus		= true;
			baseB		= 1;
			baseA		= 0;
		}else{
			hokan		= true;
			baseB		= 1;
			baseA		= 0;
		}
				
		//現在位置と目標位置の差がpositionAccuracyより大きい間
				
		int iteration	= 0;
		// Runs until the root-to-tip distance is within positionAccuracy of the root-to-target
		// distance, or maxIterations passes are used.
		while((Mathf.Abs(preDistance-distance) > positionAccuracy) && (iteration < maxIterations)){
			iteration ++;
			
			float now ;
			// While the tip stays beyond the target distance, the factor steps 1, 2, 3 and so on.
			// After that it bisects [baseA, baseB].
			if(!minus){
				now	= baseB				;
			}else{
				now	= (baseA+baseB)/2	;
			}
			
			
			//回転軸に対して、関節を回転(現在位置と目標位置は近づくハズ)
			for(int i=0;i<bones.Length-2;i++){	
				
				float angle ;						//角度
				
				// Mathf.Lerp clamps the factor, so 0 gives a straight 180-degree joint and
				// anything from 1 up gives the captured angle. The other formula is unclamped:
				// factor 2 bends 60 degrees past the captured angle.
				if(!hokan){
					angle	= Mathf.Lerp(180,baseAngle[i],now);
				}else{
					angle	= baseAngle[i]*(1-now)+(baseAngle[i]-30)*now;
				}
				
				float dif	= baseAngle[i] - angle;
				
				Quaternion newRot	= Quaternion.AngleAxis(dif,normal[i]) ;							//軸回りの回転を作成
				Quaternion newRot2	= newRot*baseRot[i];											//元々の回転に加算
				bones[i+1].localRotation	= newRot2;												//関節を回転
			}
			
			preDistance	= (tipBone.position-bones[0].position).magnitude;		//動かしたいボーン先端と根元の距離
			
			
			//切り替え
			if(distance > preDistance){
				minus 	= true;
			}
			if(minus){
				//変化してる
				if(distance > preDistance){
					baseB	= now;
				}else{
					baseA	= now;
				}
				// Gives up once the bracket's upper bound drops under 0.01.
				if(baseB<0.01f){
					break;
				}
			}else{
				//変化してない
				baseA	= baseB;
				baseB	+= 1;
				
			}
		}		
				
		//根っこを目標位置に回転
		bones[0].rotation	= Quaternion.AngleAxis(Vector3.Angle(tipBone.position - bones[0].position,target - bones[0].position),Vector3.Cross(tipBone.position - bones[0].position,target - bones[0].position)) * bones[0].rotation;
	}
}
