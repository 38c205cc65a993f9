/*
 * Pops the object once when it starts: it scales up to 1.2 in x and y over 0.2 s, then back to 1
 * over 0.2 s.
 */
using DG.Tweening;
using UnityEngine;

public class ZoomStar : MonoBehaviour
{
	private void Start()
	{
		base.gameObject.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f).OnComplete(delegate()
		{
			base.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate()
			{
			});
		});
	}

	private void Update()
	{
	}
}
