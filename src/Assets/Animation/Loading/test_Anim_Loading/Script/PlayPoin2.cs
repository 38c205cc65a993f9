/*
 * Loops three objects as a pulsing sequence. Each step shows one object, scales it to 1.2 and back
 * to 1 over 0.2 s each way, and uses Invoke to start the next step 0.3 s later. After the third
 * step all three are hidden and the loop restarts. OnEnable hides all three first, and Start
 * begins the chain only when poin1 is assigned.
 */
using UnityEngine;
using DG.Tweening;

public class PlayPoin2 : MonoBehaviour
{
    public GameObject poin1;
    public GameObject poin2;
    public GameObject poin3;
    /// <summary>
    /// These fields hold only the grow tweens; the shrink tweens started in OnComplete are not
    /// stored here.
    /// </summary>
    Tween tween1,tween2,tween3;

    private void OnEnable()
    {
        poin1.SetActive(false);
        poin2.SetActive(false);
        poin3.SetActive(false);
    }

    void Start()
    {
        if(poin1)
        playPoin1();
    }

    public void playPoin1()
    {
        poin1.SetActive(true);
        tween1 = poin1.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f).OnComplete(delegate {
            poin1.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate {
            });
        }) ;
        // At 0.3 s this object's shrink is still running (it ends at 0.4 s), so the next object
        // starts while this one settles.
        Invoke("playPoin2", 0.3f);
    }
    public void playPoin2()
    {
        poin2.SetActive(true);
        tween2 = poin2.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f).OnComplete(delegate {
            poin2.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate {
            });
        }) ;
        Invoke("playPoin3", 0.3f);
    }
    public void playPoin3()
    {
        poin3.SetActive(true);
        tween3 = poin3.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f).OnComplete(delegate {
            poin3.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate {
            });
        });
        Invoke("DeActiveAll", 0.3f);
    }
    public void DeActiveAll()
    {
        poin1.SetActive(false);
        poin2.SetActive(false);
        poin3.SetActive(false);
        // The steps are spaced 0.3 s apart, so a full cycle repeats every 1.2 s.
        Invoke("playPoin1", 0.3f);
    }

    void Update()
    {
    }

    private void OnDestroy()
    {
        tween1.Kill();
        tween2.Kill();
        tween3.Kill();
    }
}
