/*
 * Positions and animates the gameplay camera around Global.BALL and Global.TARGET. Reset places it
 * behind a point and aims it at the target. Follow and SmoothFollow start coroutines that animate
 * smoothDamp and targetPos.y. Once follow is set, LateUpdate eases the rotation toward the target
 * and the position toward targetPos. Shake jitters the position briefly.
 */
using UnityEngine;
using System.Collections;

public class MyCamera : MonoBehaviour
{
	public static MyCamera instance;
	Transform target;
	Vector3 targetPos;
	
	float speed = 8f;
	float smoothDamp = 0.5f;
	
	bool follow;
	
	IEnumerator smoothPos;
	
	Transform mTrans;
	
	void Awake()
	{
		instance = this;
		mTrans = transform;		
	}

	void Start ()
	{
		target = Global.TARGET;		
	}	

	void LateUpdate ()
	{		
		if(!follow)
			return;
						
		Quaternion toRotation = Quaternion.LookRotation(target.position - mTrans.position);
		
		// Clamp01 keeps the slerp step a fraction; at speed 8 and 0.02 s frames the camera turns
		// 16% of the remaining angle.
		mTrans.rotation = Quaternion.Slerp(mTrans.rotation,toRotation, Mathf.Clamp01((speed * Time.deltaTime)));	
		mTrans.position = Vector3.Lerp(mTrans.position, targetPos, Time.deltaTime * smoothDamp);
		
	}
	
	public void Reset()
	{
		follow = false;
		StopAllCoroutines();
		mTrans.position = Global.BALL.transform.position;
		mTrans.LookAt(Global.TARGET);
		// Backs off 6 units from the ball along its facing, then the next line raises it 1 unit;
		// the second LookAt re-aims after the offset.
		mTrans.position -= mTrans.rotation * Vector3.forward * 6f;	
		mTrans.position -= mTrans.rotation * -Vector3.up * 1f;
		
		mTrans.LookAt (Global.TARGET);
		
		if(Global.POWER_SLIDER)
		Global.POWER_SLIDER.sliderValue = 0;
	}
	
	public void Reset(Vector3 position)
	{
		follow = false;
		StopAllCoroutines();
		mTrans.position = position;
		mTrans.LookAt(Global.TARGET);
		mTrans.position -= mTrans.rotation * Vector3.forward * 6f;	
		// Unlike the other overload, this lowers the camera 1 unit and shifts it 0.4 units right
		// before re-aiming.
		mTrans.position -= mTrans.rotation * -Vector3.up * -1f;
		mTrans.position -= mTrans.rotation * -Vector3.right * 0.4f;		
		
		mTrans.LookAt (Global.TARGET);
		
		if(Global.POWER_SLIDER)
			Global.POWER_SLIDER.sliderValue = 0;
		
	}
	
	public void Follow()
	{
		StopCoroutine("ShakeIt");
		targetPos = mTrans.position;
		StartCoroutine(Smooth(1f,2f,0.5f));			
		StartCoroutine(smoothPos = SmoothPos(targetPos.y + 10, targetPos.y, 0.5f));				
		
		follow = true;
	}
	
	public void SmoothFollow()
	{
		// Halts the SmoothPos run that Follow started, so only one coroutine moves targetPos.y.
		StopCoroutine(smoothPos);		
		targetPos = Global.TARGET.transform.position;
		targetPos.y += 25;
		
		
		StartCoroutine(Smooth(0.6f,0.3f, 5));			
		// SmoothPos writes targetPos.y absolutely, so the +25 above is overwritten and the height
		// goes from 25 to -10 over 5 seconds.
		StartCoroutine(SmoothPos(25,-10f, 5));
		
		follow = true;
	}
	
	IEnumerator Smooth(float frm,float to, float time)
	{
		float i = 0;
		// rate is 1/time, so a time of 0.5 finishes in about 0.5 s; Mathf.Lerp clamps the last
		// step when i overshoots 1.
		float rate = 1/time;
		
		while(i < 1)
		{
			i += rate * Time.deltaTime;
			smoothDamp = Mathf.Lerp(frm,to,i);
			yield return 0;
		}
	}
	
	IEnumerator SmoothPos(float frm,float to, float time)
	{
		float i = 0;
		float rate = 1/time;
		
		while(i < 1)
		{
			i += rate * Time.deltaTime;
			targetPos.y = Mathf.Lerp(frm,to,i);
			yield return 0;
		}
	}
	
	public void Shake()
	{
		StopCoroutine("ShakeIt");
		// GetInt returns 0 for a missing key, so vibration is on unless Vibration was stored as
		// non-zero.
		if(PlayerPrefs.GetInt("Vibration") == 0 && SystemInfo.supportsVibration)
		Handheld.Vibrate();
		
		StartCoroutine("ShakeIt");		
	}
	
	IEnumerator ShakeIt()
	{
		float shakeVal;
		float rate;
	
		if(Global.IS_TIME_TRIAL)
		{
			targetPos = mTrans.position;
			shakeVal = 0.025f;
			rate = 5;
		}
		else
		{
			shakeVal = 0.05f;
			rate = 2;
		}
		
		float i = 0;
		while(i < 1f)
		{
			i +=rate * Time.deltaTime;			
			mTrans.position = new Vector3(mTrans.position.x + Random.Range(-shakeVal, shakeVal),
			                              mTrans.position.y + Random.Range(-shakeVal, shakeVal),
			                              mTrans.position.z + Random.Range(-shakeVal, shakeVal));
			yield return 0;
		}
		
		if(Global.IS_TIME_TRIAL)
		{
			mTrans.position = targetPos;
			mTrans.LookAt(Global.TARGET);
		}
	}
}
