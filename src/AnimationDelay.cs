/*
 * Each time the object is enabled, starts its animation after delay at a speed that cancels
 * Time.timeScale, e.g. timeScale 0.5 gives speed 2.
 */
using UnityEngine;

public class AnimationDelay : MonoBehaviour
{
	public float delay;
	
	void OnEnable()
	{
		animation[animation.clip.name].speed = 1 / Time.timeScale;
		Invoke("StartAnimation", delay);
	}
	
	void StartAnimation()
	{
		animation.Play();
	}
}
