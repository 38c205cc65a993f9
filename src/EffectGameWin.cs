/*
 * Plays a squash-and-stretch entrance for the object it sits on. It slides to (xStart, y) in local
 * space while squashing, then runs a chain of scale tweens, each started from the previous tween's
 * OnComplete. It settles at scale 1 and finally slides out to (xEnd, y). When a star object is
 * assigned, it is switched on a quarter second after Start, so it appears while the bounce is
 * still playing.
 */
using DG.Tweening;
using UnityEngine;

public class EffectGameWin : MonoBehaviour
{
	private void Start()
	{
		// Unity's bool conversion of a GameObject is false when the reference is unassigned or
		// destroyed, so ActiveStar is scheduled only when there is a star to show.
		bool flag = this.starFly;
		if (flag)
		{
			base.Invoke("ActiveStar", 0.25f);
		}
		this.StartAnim();
	}

	private void StartAnim()
	{
		// Runs alongside the move below, since neither waits on the other; the 0.1 s squash ends
		// before the 0.15 s move does.
		base.gameObject.transform.DOScale(new Vector3(1.4f, 0.75f, 1f), 0.1f);
		base.gameObject.transform.DOLocalMove(new Vector3((float)this.xStart, (float)this.y, 0f), 0.15f, false).OnComplete(delegate()
		{
			base.gameObject.transform.DOScale(new Vector3(0.8f, 1.5f, 1f), 0.2f).OnComplete(delegate()
			{
				base.gameObject.transform.DOScale(new Vector3(1.4f, 0.8f, 1f), 0.2f).OnComplete(delegate()
				{
					base.gameObject.transform.DOScale(1f, 0.2f).OnComplete(delegate()
					{
						base.gameObject.transform.DOScale(new Vector3(0.9f, 1.2f, 1f), 0.2f).OnComplete(delegate()
						{
							base.gameObject.transform.DOScale(1f, 0.2f).OnComplete(delegate()
							{
								base.gameObject.transform.DOScale(new Vector3(1.1f, 0.9f, 1f), 0.2f).OnComplete(delegate()
								{
									base.gameObject.transform.DOScale(new Vector3(0.9f, 1.1f, 1f), 0.2f).OnComplete(delegate()
									{
										base.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate()
										{
											// Scaling from 1 to 1 over 0.3 s changes nothing
											// visible and acts as a hold before the exit move.
											base.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).OnComplete(delegate()
											{
												base.gameObject.transform.DOLocalMove(new Vector3((float)this.xEnd, (float)this.y, 0f), 0.4f, false).OnComplete(delegate()
												{
												});
											});
										});
									});
								});
							});
						});
					});
				});
			});
		});
	}

	private void ActiveStar()
	{
		this.starFly.SetActive(true);
	}

	private void Update()
	{
	}

	[SerializeField]
	private int xStart;

	[SerializeField]
	private int y;

	[SerializeField]
	private int xEnd;

	[SerializeField]
	private GameObject starFly;
}
