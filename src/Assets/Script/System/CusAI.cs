/*
 * Walks this object between two serialized points. Each time it is enabled, it picks a random end
 * to appear at, waits half a second, tweens to the opposite end, then deactivates itself so the
 * next enable starts a fresh walk.
 */
using UnityEngine;
using System;
using System.Collections;

public class CusAI : MonoBehaviour {
	[SerializeField]
	private Transform targetBegin;

	[SerializeField]
	private Transform targetEnd;

	private int spawnIndex;
	private float timeWalk = 15f;
	private bool started;

	void OnEnable()
	{
		// The integer overload excludes the maximum, so this yields 0 or 1: 0 starts at the begin
		// point, 1 at the end point facing back.
		spawnIndex = UnityEngine.Random.Range(0, 2);
		if (spawnIndex == 0)
		{
			transform.position = targetBegin.position;
		}
		else
		{
			transform.localEulerAngles = new Vector3(0, 180, 0);
			transform.position = targetEnd.position;
		}
		timeWalk = UnityEngine.Random.Range(15, 20);
		// Unity runs the Start coroutine only on the first enable, so later enables restart it
		// here once the flag is set.
		if (started)
		{
			StartCoroutine(Start());
		}
	}

	private IEnumerator Start()
	{
		started = true;
		yield return new WaitForSeconds(0.5f);
		if (spawnIndex == 0)
		{
			LeanTween.move(gameObject, targetEnd.position, timeWalk).setOnComplete(() =>
			{
				gameObject.SetActive(false);
			});
		}
		else
		{
			LeanTween.move(gameObject, targetBegin.position, timeWalk).setOnComplete(() =>
			{
				gameObject.SetActive(false);
			});
		}
	}
}
