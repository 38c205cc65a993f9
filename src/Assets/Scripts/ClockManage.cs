// A cooking station's clock: shown while food cooks (its own Image fills), then the food is ready
// (isComplete) and burns after the burn time (isDone) unless the no-fire boost is on. With cups
// (LstCoffee/FriedFood) it fills one cup per cook time until all are full.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mode is chosen by state. With a non-empty LstCoffee, Update runs only the cup filling.
/// Otherwise the clock counts up while it holds food (isNull), then counts down the burn time.
/// GetFood empties and hides it.
/// </summary>
public class ClockManage : MonoBehaviour
{
    public GameObject[] FriedFood;
    public int[] LstCoffee;
    public Image ImgProduct;
    public ClockEffect _clockEffect;
    public float TimeCook;
    public bool isNull;
    public bool isOpenClock;
    public bool isComplete;
    public bool isDone;

    // 0 Burger, 1 Hotdog, 2 Coffee, 3 Potato, 4 Fish, 5 Lobster, 6 Coca, 7 Soup, 8 Bittet, 9 Duiga, 10 Votka, 11 Steakhouse soup
    [SerializeField] private int idFood;

    private Image imgClock;
    private Sprite[] cupSprites;
    private float timeBurnt;
    private float timer;

    /// <summary>
    /// A null or empty LstCoffee makes this a plain cooking clock. The scene builders give drink
    /// and soup clocks a three-slot array.
    /// </summary>
    private bool IsCupMachine
    {
        get { return LstCoffee != null && LstCoffee.Length > 0; }
    }

    /// <summary>
    /// Remembers each cup's starting sprite so UpdateCups can put it back when that cup fills.
    /// FriedFood has to be assigned before Awake runs; if it is not, no sprites are kept.
    /// </summary>
    void Awake()
    {
        imgClock = GetComponent<Image>();
        if (FriedFood != null)
        {
            cupSprites = new Sprite[FriedFood.Length];
            for (int i = 0; i < FriedFood.Length; i++)
            {
                Image cup = FriedFood[i] != null ? FriedFood[i].GetComponent<Image>() : null;
                cupSprites[i] = cup != null ? cup.sprite : null;
            }
        }
    }

    /// <summary>
    /// Each enable reloads the times, so a boost switched on since the last enable takes effect. A
    /// cup machine, or a clock still holding cooked or burnt food, keeps its state. Only an empty
    /// clock starts a new cook from zero, with its product shown.
    /// </summary>
    void OnEnable()
    {
        LoadTimes();
        if (IsCupMachine || isComplete || isDone)
        {
            return;
        }
        timer = 0f;
        isOpenClock = true;
        isNull = true;
        SetFill(0f);
        OnRevertClockImg();
        if (ImgProduct != null)
        {
            ImgProduct.gameObject.SetActive(true);
        }
    }

    void Update()
    {
        if (IsCupMachine)
        {
            UpdateCups();
            return;
        }
        if (isDone)
        {
            return;
        }
        // An active clock holding nothing (isNull cleared, as GetFood leaves it) hides itself
        // instead of counting.
        if (!isNull && !isComplete)
        {
            gameObject.SetActive(false);
            return;
        }
        timer += Time.deltaTime;
        if (!isComplete)
        {
            // With TimeCook 4 and timer 1 the fill is a quarter. The no-timer boost makes TimeCook
            // 0, so the fill is full and the cook completes in this same frame.
            SetFill(TimeCook > 0f ? timer / TimeCook : 1f);
            if (timer >= TimeCook)
            {
                isComplete = true;
                timer = 0f;
                // A tutorial's pan step (burger 4, hot dog 28) follows its meat step once the meat is cooked.
                int panStep = idFood == 0 ? 4 : idFood == 1 ? 28 : -1;
                if (TutorialHC.Instance != null && panStep > 0 && TutorialHC.CurrentStep == panStep - 1)
                {
                    TutorialHC.Instance.SetStep(panStep);
                }
                // The warning effect plays only for food that can burn. Coffee, potato, drinks and
                // soups have a burn time of 0.
                if (_clockEffect && timeBurnt > 0f && !GameSetting.isNofire)
                {
                    _clockEffect.OnPlayEffect3();
                }
            }
        }
        else if (timeBurnt > 0f && !GameSetting.isNofire)
        {
            // The fill drains from full to empty over the burn time: with timeBurnt 6 and timer 3
            // it shows half, tinted red. With no burn time or the no-fire boost on, cooked food
            // waits and never burns.
            SetFill(1f - timer / timeBurnt);
            if (imgClock != null)
            {
                imgClock.color = new Color(1f, 0.35f, 0.35f, 1f);
            }
            if (timer >= timeBurnt)
            {
                Burn();
            }
        }
    }

    private void UpdateCups()
    {
        // The first slot still at 0 is the next cup to fill. Once none is left, the machine marks
        // itself complete and hides. A slot set back to 0 refills only after the object is active
        // again.
        int empty = System.Array.IndexOf(LstCoffee, 0);
        if (empty < 0)
        {
            isComplete = true;
            gameObject.SetActive(false);
            return;
        }
        isComplete = false;
        timer += Time.deltaTime;
        SetFill(TimeCook > 0f ? timer / TimeCook : 1f);
        if (timer < TimeCook)
        {
            return;
        }
        // One cup fills per TimeCook: with TimeCook 2, three empty cups fill at about 2, 4 and 6
        // seconds.
        timer = 0f;
        LstCoffee[empty] = 1;
        if (FriedFood != null && empty < FriedFood.Length && FriedFood[empty] != null)
        {
            FriedFood[empty].SetActive(true);
            Image cup = FriedFood[empty].GetComponent<Image>();
            if (cup != null && cupSprites[empty] != null)
            {
                cup.sprite = cupSprites[empty];
            }
        }
    }

    private void Burn()
    {
        isDone = true;
        isComplete = false;
        timer = 0f;
        // Sets the shared isItemFire flag, which this class never clears, and darkens the product
        // to mark it burnt.
        GameSetting.isItemFire = true;
        if (_clockEffect)
        {
            _clockEffect.StopEffect();
        }
        if (ImgProduct != null)
        {
            ImgProduct.color = new Color(0.25f, 0.2f, 0.2f, 1f);
        }
        SetFill(0f);
    }

    private void SetFill(float amount)
    {
        if (imgClock != null)
        {
            imgClock.fillAmount = Mathf.Clamp01(amount);
        }
    }

    /// <summary>
    /// An idFood outside 0 to 11 matches no case and keeps the previous times. The no-timer boost
    /// zeroes only the cook time, never the burn time.
    /// </summary>
    private void LoadTimes()
    {
        switch (idFood)
        {
            case 0: TimeCook = Common.TimeCookBurger; timeBurnt = Common.TimeBurntBurger; break;
            case 1: TimeCook = Common.TimeCookHotdog; timeBurnt = Common.TimeBurntHotdog; break;
            case 2: TimeCook = Common.TimeCookCoffee; timeBurnt = 0f; break;
            case 3: TimeCook = Common.TimeCookPotato; timeBurnt = 0f; break;
            case 4: TimeCook = Common.TimeCookFish; timeBurnt = Common.TimeBurntFish; break;
            case 5: TimeCook = Common.TimeCookLobster; timeBurnt = Common.TimeBurntLobster; break;
            case 6: TimeCook = Common.TimeCookCoca; timeBurnt = 0f; break;
            case 7: TimeCook = Common.TimeCookSoup; timeBurnt = 0f; break;
            case 8: TimeCook = Common.TimeCookBittet; timeBurnt = Common.TimeBurntBittet; break;
            case 9: TimeCook = Common.TimeCookDuiga; timeBurnt = Common.TimeBurntDuiga; break;
            case 10: TimeCook = Common.TimeCookVotka; timeBurnt = 0f; break;
            case 11: TimeCook = Common.TimeCookSoupSH; timeBurnt = 0f; break;
        }
        if (GameSetting.isNoTimer)
        {
            TimeCook = 0f;
        }
    }

    /// <summary>
    /// Clears every flag so the next OnEnable starts a fresh cook.
    /// </summary>
    public void GetFood()
    {
        isComplete = false;
        isDone = false;
        isNull = false;
        isOpenClock = false;
        timer = 0f;
        if (_clockEffect)
        {
            _clockEffect.StopEffect();
        }
        if (ImgProduct != null)
        {
            ImgProduct.gameObject.SetActive(false);
        }
        gameObject.SetActive(false);
    }

    // After the no-burn chance: burnt food is given back cooked and its burn time starts again.
    public void ResetUsingBoost()
    {
        // Leaves the dark product and red clock tints in place; OnRevertClockImg restores white.
        if (isDone)
        {
            isDone = false;
            isComplete = true;
        }
        timer = 0f;
    }

    public void OnRevertClockImg()
    {
        if (imgClock != null)
        {
            imgClock.color = Color.white;
        }
        if (ImgProduct != null)
        {
            ImgProduct.color = Color.white;
        }
    }
}
