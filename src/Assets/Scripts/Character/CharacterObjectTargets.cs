// The chef's arrival actions in the Burger (1) and Seafood (2) kitchens, twins of CheckTargetActionSteakhouse.
using System.Linq;
using UnityEngine;

public partial class CharacterObject
{
    /// <summary>
    /// Acts on the head of GameSetting.ListTypePos when the chef arrives there. The queue is only
    /// read here; nothing in this method removes its head.
    /// </summary>
    private void CheckTargetAction()
    {
        // Returning early also skips the idle and done state calls at the end.
        if (MoveTarget != Target.PAYMENT || GameSetting.ListTypePos.Count == 0)
        {
            return;
        }
        GamePlay game = Singleton<GamePlay>.Instance;
        TypePosChar posType = GameSetting.ListTypePos[0];
        ProductObject product = game.ListProductObj.Find(p => p.TypePos == posType);
        if (product != null)
        {
            product.CheckClick.SetActive(false);
        }
        // He stands at point CurrentIndexTouch (0 payment, 1-4 the food stops, 5-6 the tables): path list CurrentIndexTouch + 1 starts there.
        IndexPos = CurrentIndexTouch + 1;
        // step stays -1 unless a tutorial level reaches a step, and -1 leaves the tutorial as it
        // is.
        int level = GameSetting.Num_Levels, step = -1;
        bool burgerTutorial = level == 1 || level == 18 || level == 25, hotdogTutorial = level == 12;
        switch (posType)
        {
            case TypePosChar.DISKMEAT:
                OpenPanBurger();
                break;
            case TypePosChar.DISKHOTDOG:
                OpenPanHotdog();
                break;
            case TypePosChar.PANBURGER:
            case TypePosChar.PANHOTDOG:
                bool burger = posType == TypePosChar.PANBURGER;
                // AddPart runs only when a cooked clock exists, and GetFood only when the part
                // went into a hand, so with both hands full the food stays on the pan.
                ClockManage clock = Cooked(product._clock, product._controPan);
                if (clock != null && AddPart(burger ? TypeFoodLeft.BURGER : TypeFoodLeft.HOTDOG, 1))
                {
                    clock.GetFood();
                    step = burger ? (burgerTutorial ? 5 : -1) : (hotdogTutorial ? 29 : -1);
                }
                break;
            case TypePosChar.BUNBURGER:
                // AddPart runs first, so the bun is taken on every level. When it was taken, the
                // step is 31 on level 18, 32 on level 25 and 6 on level 1.
                step = !AddPart(TypeFoodLeft.BURGER, 2) || !burgerTutorial ? -1 : level == 18 ? 31 : level == 25 ? 32 : 6;
                break;
            case TypePosChar.BUNHOTDOG:
                step = AddPart(TypeFoodLeft.HOTDOG, 2) && hotdogTutorial ? 30 : -1;
                break;
            case TypePosChar.LECTUCE:
                // Dish 0 with lettuce becomes 2 and with tomato 3; either topping on the other
                // one's dish gives 4. Top runs before the level test.
                step = Top(id => id == 0 ? 2 : id == 3 ? 4 : -1) && burgerTutorial ? 6 : -1;
                break;
            case TypePosChar.TOMATO:
                step = Top(id => id == 0 ? 3 : id == 2 ? 4 : -1) && burgerTutorial ? 6 : -1;
                break;
            case TypePosChar.TUONG:
                step = Top(id => id == 5 ? 6 : -1) && hotdogTutorial ? 6 : -1;
                break;
            case TypePosChar.SODA:
                // Step 33 is set on level 1 whether or not a cup was taken.
                TakeCup(product._clock, 1);
                step = level == 1 ? 33 : -1;
                break;
            case TypePosChar.FRIESMACHINE:
                TakeCup(product._clock, 8);
                break;
            case TypePosChar.CUPCAKE:
                Hold(9);
                break;
            case TypePosChar.SNACK:
                Hold(10);
                break;
            case TypePosChar.RECYCLEBIN:
                Recycle(product.EffectMinusCoin);
                break;
            case TypePosChar.BARWAIT1:
                MenuBarAdd bar = game.ListMenuBar.Find(b => b.TypePos == posType);
                bar.CheckClick.SetActive(false);
                // An empty bar takes a dish from his hands. A full one hands its dish back, and
                // stays full when both hands are busy.
                if (!bar.isFull)
                {
                    int id = PutDownDish();
                    if (id >= 0)
                    {
                        bar.idFood = id;
                        InitFoodBar(id, bar.Img1);
                        bar.isFull = true;
                    }
                }
                else if (Hold(bar.idFood))
                {
                    bar.isFull = false;
                    bar.Img1.gameObject.SetActive(false);
                }
                break;
            case TypePosChar.BAR1:
            case TypePosChar.BAR2:
                _productObj = product;
                isServe = false;
                // Only a customer who is still owed items is served; isServe is cleared before
                // this.
                if (product.isNull && product.ObjCustomerCurrent != null && product.ObjCustomerCurrent.ProductID.Count > 0)
                {
                    ServeCus(false, null, null);
                }
                string key = level == 3 ? "Tutorial3" : level == 12 ? "TutorialKetchup" : level == 18 ? "TutorialLectuce" : level == 25 ? "TutorialTomato" : null;
                if (posType == TypePosChar.BAR1 && TutorialHC.Instance != null && key != null)
                {
                    // After this TutorialHC.Instance is null, so the step check below sets
                    // nothing.
                    EndTutorial(key);
                }
                break;
            case TypePosChar.CHAIR1:
            case TypePosChar.CHAIR2:
            case TypePosChar.CHAIR3:
            case TypePosChar.CHAIR4:
                ServeChairs(game.ListChairObj.Find(c => c.TypePos == posType));
                break;
            case TypePosChar.TABLE1:
                // TableClick sends him to point 5 for chairs 1-2 and to point 6 for chairs 3-4.
                int first = CurrentIndexTouch == 6 ? 2 : 0;
                // ListChairObj must hold chairs 1-4 in order, because this uses indices 0-1 or
                // 2-3.
                ServeChairs(game.ListChairObj[first], game.ListChairObj[first + 1]);
                break;
        }
        if (step >= 0 && TutorialHC.Instance != null)
        {
            TutorialHC.Instance.SetStep(step);
        }
        StateIdleAnimation();
        StateCharDone();
    }

    private void CheckTargetActionSeafood()
    {
        GameManage game = Singleton<GameManage>.Instance;
        if (MoveTarget != Target.PAYMENT || game.ListTypePos.Count == 0)
        {
            return;
        }
        TypeMovePos posType = game.ListTypePos[0];
        ItemClick item = Station(posType);
        if (item != null)
        {
            item.CheckClick.SetActive(false);
        }
        // Point CurrentIndexTouch (0 food1, 1 payment and bars, 2 food2, 3 food3, 4-5 the tables) is where path list IndexPos starts.
        IndexPos = new[] { 2, 1, 3, 4, 5, 6 }[CurrentIndexTouch];
        int level = GameSetting.Num_Levels, step = -1;
        switch (posType)
        {
            case TypeMovePos.POINT1:
                OpenPanFish();
                // Steps 3 and 9 are set on every level; only an active tutorial takes them.
                step = 3;
                break;
            case TypeMovePos.POINT5:
                OpenPanLobster();
                step = 9;
                break;
            case TypeMovePos.POINT2:
            case TypeMovePos.POINT6:
                bool fish = posType == TypeMovePos.POINT2;
                ClockManage clock = Cooked(item._clock, item._controPan);
                if (clock != null && Hold(fish ? 2 : 5))
                {
                    clock.GetFood();
                    step = fish ? (level == 41 ? 7 : 5) : (level == 42 ? 7 : 11);
                }
                break;
            case TypeMovePos.POINT3:
            case TypeMovePos.POINT4:
            case TypeMovePos.POINT7:
            case TypeMovePos.POINT8:
                // Vegie then sauce on the fish (2, 3, 4), lemon then salad on the lobster (5, 6, 7).
                int from = posType == TypeMovePos.POINT3 ? 2 : posType == TypeMovePos.POINT4 ? 3 : posType == TypeMovePos.POINT7 ? 5 : 6;
                // A topping only goes on the dish just before it: POINT4 sauce on plain fish 2
                // does nothing.
                if (Top(id => id == from ? from + 1 : -1))
                {
                    step = posType == TypeMovePos.POINT3 && level == 47 ? 6 : posType == TypeMovePos.POINT7 && level == 48 ? 12 : 7;
                }
                break;
            case TypeMovePos.COFFEE:
            case TypeMovePos.TRAYCOFFEE:
                // Both stops draw from the COFFEE station's clock, which must exist.
                TakeCup(Station(TypeMovePos.COFFEE)._clock, 1);
                break;
            case TypeMovePos.SOUP:
                // The soup only starts cooking here; the filled bowl is taken at TRAYSOUP as dish
                // 8.
                if (!item._clock.isComplete)
                {
                    item._clock.gameObject.SetActive(true);
                }
                break;
            case TypeMovePos.TRAYSOUP:
                TakeCup(item._clock, 8);
                break;
            case TypeMovePos.BANHKEM1:
                Hold(9);
                break;
            case TypeMovePos.RECYCLE:
                Recycle(item.EffectMinusCoin);
                break;
            case TypeMovePos.BARWAIT1:
                if (!item.isFull)
                {
                    int id = PutDownDish();
                    if (id >= 0)
                    {
                        item.idFood = id;
                        item.InitFoodBar(id);
                        item.isFull = true;
                    }
                }
                else if (Hold(item.idFood))
                {
                    item.RemoveFoodBar();
                    item.Img1.gameObject.SetActive(false);
                    item.isFull = false;
                }
                break;
            case TypeMovePos.BAR1:
            case TypeMovePos.BAR2:
                ServeSeats(false, item);
                if (posType == TypeMovePos.BAR1 && TutorialHC.Instance != null)
                {
                    // The key follows the level, so level 41 saves "Tutorial41".
                    EndTutorial("Tutorial" + level);
                }
                break;
            case TypeMovePos.CHAIR1:
            case TypeMovePos.CHAIR2:
            case TypeMovePos.CHAIR3:
            case TypeMovePos.CHAIR4:
                ServeSeats(true, item);
                break;
            case TypeMovePos.TABLE1:
                ServeSeats(true, Station(TypeMovePos.CHAIR1), Station(TypeMovePos.CHAIR2));
                break;
            case TypeMovePos.TABLE2:
                ServeSeats(true, Station(TypeMovePos.CHAIR3), Station(TypeMovePos.CHAIR4));
                break;
        }
        if (step >= 0 && TutorialHC.Instance != null)
        {
            TutorialHC.Instance.SetStep(step);
        }
        StateIdleAnimation();
        StateCharDone();
    }

    private ItemClick Station(TypeMovePos type)
    {
        // Returns the first match, or null when no item has this type.
        return LstItemClick.Find(i => i.TypePos == type);
    }

    // The station's cooked (not burnt) clock: its own one, or one of its pan's.
    private static ClockManage Cooked(ClockManage clock, ControlPan pan)
    {
        if (clock != null && clock.isComplete)
        {
            return clock;
        }
        // The station's own clock wins. Otherwise it takes the first complete clock in the pan's
        // array order.
        return pan == null ? null : System.Array.Find(pan.LstClock, c => c != null && c.isComplete);
    }

    // Puts dish id in a free hand (false, and the full-hands sign, when there is none).
    private bool Hold(int id)
    {
        if (isHandLeft && isHandRight)
        {
            CheckFullHand(0);
            return false;
        }
        // The left hand is filled first.
        bool left = !isHandLeft;
        if (left)
        {
            isHandLeft = true;
            idfoodL = id;
        }
        else
        {
            isHandRight = true;
            idfoodR = id;
        }
        DrawDish(left, id);
        if (GameSetting.IDRestaurant == 2)
        {
            CheckFoodIDSeafood(left, id);
        }
        else
        {
            CheckFoodID(left, id);
        }
        return true;
    }

    // Takes a full cup (dish id) from a cup machine's clock, which goes on filling.
    private void TakeCup(ClockManage clock, int id)
    {
        // A non-zero LstCoffee slot counts as a full cup. With no full cup, or no free hand,
        // nothing changes.
        int cup = System.Array.FindIndex(clock.LstCoffee, c => c != 0);
        if (cup < 0 || !Hold(id))
        {
            return;
        }
        clock.LstCoffee[cup] = 0;
        clock.FriedFood[cup].SetActive(false);
        clock.isComplete = false;
        clock.gameObject.SetActive(true);
    }

    // Puts a topping on the left hand's dish, or else the right one's: made(id) is the dish it makes of id, -1 when it does not go on it.
    private bool Top(System.Func<int, int> made)
    {
        // made(-1) must be negative so that an empty hand (id -1) never takes a topping. The left
        // hand wins when both fit.
        bool left = made(idfoodL) >= 0;
        if (!left && made(idfoodR) < 0)
        {
            return false;
        }
        // made runs a second time here, so it must give the same answer each time.
        int id = made(left ? idfoodL : idfoodR);
        if (left)
        {
            idfoodL = id;
        }
        else
        {
            idfoodR = id;
        }
        DrawDish(left, id);
        return true;
    }

    // Adds the cooked meat or sausage (part 1) or the bun (part 2) to the hand holding the other part, or else takes it in a free hand.
    private bool AddPart(TypeFoodLeft type, int part)
    {
        // A hand fits when it holds this food type, has no finished dish yet (id -1), and lacks
        // this part. For example, a left hand holding the meat (checkFood1L, id -1) becomes dish 0
        // when the bun arrives.
        bool left = isHandLeft && _handFood.TypeLeft == type && idfoodL == -1 && !(part == 1 ? checkFood1L : checkFood2L);
        // TypeFoodLeft and TypeFoodRight are cast into each other, so their values must match.
        if (left || isHandRight && (TypeFoodLeft)_handFood.TypeRight == type && idfoodR == -1 && !(part == 1 ? checkFood1R : checkFood2R))
        {
            int dish = type == TypeFoodLeft.BURGER ? 0 : 5;
            if (left)
            {
                idfoodL = dish;
            }
            else
            {
                idfoodR = dish;
            }
            CheckFoodID(left, dish);
            DrawDish(left, dish);
            return true;
        }
        if (isHandLeft && isHandRight)
        {
            CheckFullHand(0);
            return false;
        }
        left = !isHandLeft;
        if (left)
        {
            isHandLeft = true;
            _handFood.TypeLeft = type;
            checkFood1L = part == 1;
            checkFood2L = part == 2;
        }
        else
        {
            isHandRight = true;
            _handFood.TypeRight = (TypeFoodRight)type;
            checkFood1R = part == 1;
            checkFood2R = part == 2;
        }
        bool burger = type == TypeFoodLeft.BURGER;
        if (part == 1)
        {
            // Paths carry the upgrade level, so Meat_Up 2 loads "Burger/Up2/meat2".
            DrawBurger(left, burger ? "Burger/Up" + GameSetting.Meat_Up + "/meat2" : "Burger/Up" + GameSetting.Sausage_Up + "/Sausage_Food", burger ? 0.8f : 1f, 0, burger ? -4 : -6, true);
        }
        else
        {
            DrawBurger(left, burger ? "Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg1" : "Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd1", 0.7f, 0, burger ? 4 : -6, true);
        }
        return true;
    }

    // Draws dish id in a hand: a seafood dish as ControlHandFood builds it, a burger-kitchen one as GetFood does.
    private void DrawDish(bool left, int id)
    {
        if (GameSetting.IDRestaurant == 2)
        {
            if (left)
            {
                _handFood.InitFoodLeft(id, true);
            }
            else
            {
                _handFood.InitFoodRight(id, true);
            }
            return;
        }
        // Ids with no case, such as 7, leave the hand's picture as it was.
        switch (id)
        {
            case 0: DrawBurger(left, "Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg2", 0.32f, 0, 4, true); break;
            case 1: DrawBurger(left, "Burger/Up" + GameSetting.Coffee_Up + "/cup1", 1.2f, 2, -4, false); break;
            case 2: DrawBurger(left, "Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg4", 0.32f, 0, 5, true); break;
            case 3: DrawBurger(left, "Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg3", 0.32f, 0, 5, true); break;
            case 4: DrawBurger(left, "Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg5", 0.3f, 0, 8, true); break;
            case 5: DrawBurger(left, "Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd2", 0.7f, 2, -4, true); break;
            case 6: DrawBurger(left, "Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd3", 0.7f, 2, -4, true); break;
            case 8: DrawBurger(left, "Burger/Up" + GameSetting.Fried_Up + "/potato", 1f, 0, 9, true); break;
            case 9: DrawBurger(left, "Burger/Up" + GameSetting.Cupcake_Up + "/muffin", 0.4f, 0, 5, true); break;
            case 10: DrawBurger(left, "Burger/Up1/snack", 0.7f, 0, 5, false); break;
        }
    }

    private void DrawBurger(bool left, string path, float scale, float x, float y, bool dish)
    {
        Sprite sprite = Resources.Load<Sprite>(path);
        Vector3 size = new Vector3(scale, scale, 1), pos = new Vector3(x, y, 0);
        if (left)
        {
            _handFood.ChangeHandLeft(sprite, size, pos, dish);
        }
        else
        {
            _handFood.ChangeHandRight(sprite, size, pos, dish);
        }
    }

    // Empties a hand; when the left one empties, the right hand's food moves over to it.
    private void ReleaseHand(bool left)
    {
        // Keeps the left hand from emptying while the right holds food. The right's food moves to
        // the left, and then the right hand is cleared.
        if (left && isHandRight)
        {
            if (GameSetting.IDRestaurant == 2)
            {
                // The type is read before the left hand is rebuilt and set again after it.
                TypeFoodLeft type = (TypeFoodLeft)_handFood.TypeRight;
                _handFood.RemoveFoodLeft();
                _handFood.InitFoodLeft(idfoodR, true);
                _handFood.TypeLeft = type;
            }
            else
            {
                _handFood.ChangeHand();
            }
            idfoodL = idfoodR;
            checkFood1L = checkFood1R;
            checkFood2L = checkFood2R;
            checkFood3L = checkFood3R;
            checkFood4L = checkFood4R;
            left = false;
        }
        if (left)
        {
            _handFood.RemoveFoodLeft();
            idfoodL = -1;
            StateChangeHandAnimation(false, false);
        }
        else
        {
            _handFood.RemoveFoodRight();
            idfoodR = -1;
            StateChangeHandAnimation(true, false);
        }
    }

    // Takes the right hand's dish off to put it down on the waiting bar, or else the left one's; -1 when he holds no dish.
    private int PutDownDish()
    {
        // The right hand goes first, but only when it holds a finished dish (id >= 0). For
        // example, a right hand with a lone bun (-1) and a left hand with dish 4 puts down 4.
        bool left = !(isHandRight && idfoodR >= 0);
        int id = left ? (isHandLeft ? idfoodL : -1) : idfoodR;
        if (id >= 0)
        {
            ReleaseHand(left);
        }
        return id;
    }

    // Throws what the right hand holds, or else the left one, into the bin: 3 coins off.
    private void Recycle(System.Action minusEffect)
    {
        // With empty hands nothing is thrown and no coins are taken.
        if (!isHandLeft && !isHandRight)
        {
            return;
        }
        minusEffect();
        // No lower bound is applied to the coins here.
        GameSetting.Current_Coins -= 3;
        TopBar.instance.updateProgressCoin();
        AudioManage.instance.Music.PlayOneShot(AudioManage.instance.LstSounds[6]);
        GameSetting.isItemRecebin = true;
        // Releases the right hand when it is busy, otherwise the left.
        ReleaseHand(!isHandRight);
    }

    // Serves the seated customers still waiting, the one with less time left first; one who has eaten pays (as a tap on the bubble does).
    private void ServeChairs(params ChairObject[] chairs)
    {
        // Payment runs before the waiting list is built.
        foreach (ChairObject chair in chairs.Where(c => c != null && c.isNull && c.ObjCustomerCurrent != null))
        {
            CollectPayment(chair.ObjCustomerCurrent);
        }
        // A lower timeTemp comes first, and at most two customers are handed to ServeCus.
        var waiting = chairs.Where(c => c != null && c.isNull && c.ObjCustomerCurrent != null && c.ObjCustomerCurrent.ProductID.Count > 0)
            .OrderBy(c => c.ObjCustomerCurrent.StatusObj.TimeLest.timeTemp).ToList();
        isServe = false;
        if (waiting.Count > 0)
        {
            ServeCus(true, waiting[0], waiting.Count > 1 ? waiting[1] : null);
        }
    }

    /// <summary>
    /// Works like ServeChairs, with IsLock as the seat test; isChair is passed on to
    /// ServeCusSeafood.
    /// </summary>
    private void ServeSeats(bool isChair, params ItemClick[] seats)
    {
        foreach (ItemClick seat in seats.Where(s => s != null && s.IsLock && s.ObjCustomerCurrent != null))
        {
            CollectPayment(seat.ObjCustomerCurrent);
        }
        var waiting = seats.Where(s => s != null && s.IsLock && s.ObjCustomerCurrent != null && s.ObjCustomerCurrent.ProductID.Count > 0)
            .OrderBy(s => s.ObjCustomerCurrent.StatusObj.TimeLest.timeTemp).ToList();
        isServe = false;
        if (waiting.Count > 0)
        {
            ServeCusSeafood(isChair, waiting[0], waiting.Count > 1 ? waiting[1] : null);
        }
    }

    private static void CollectPayment(CustomerObject cus)
    {
        if (cus.isPayment && cus.BubblePayment != null && cus.BubblePayment.activeSelf)
        {
            cus.BubblePayment.GetComponent<ClickCoin>().ClickBubbleCoins();
        }
    }

    /// <summary>
    /// Saves the key as "Ok", hides the tutorial and clears Instance, so every later SetStep guard
    /// skips.
    /// </summary>
    private static void EndTutorial(string key)
    {
        PlayerPrefs.SetString(key, "Ok");
        TutorialHC.Instance.gameObject.SetActive(false);
        TutorialHC.Instance = null;
    }
}
