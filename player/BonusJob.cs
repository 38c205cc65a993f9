// On the map, the daily bonus's seven day boxes, the achievement list (its data as the scene holds it, and
// its item prefab), the video reward popup that the top bar shows after a watched video; in a level, the win's reward boxes.
using System.Linq;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace GamePlayer
{
    public static partial class Scenes
    {
        /// <summary>
        /// Scene 2 is the map and gets the bonus popups. Only scenes 3 and above look for a won
        /// level's screen.
        /// </summary>
        static partial void AddBonus(int scene)
        {
            if (scene == 2) BonusMap();
            // Below scene 3, win stays null and the method stops at the next line.
            var win = scene >= 3 ? Built<GameWin>() : null;
            if (!win) return;

            // A won level's reward buttons bounce; its reward boxes (three stars, the level's gems, a watched video) each draw a reward.
            win.btnWatch.AddComponent<DOTweenAnimation>();
            win.btnLuckybox.gameObject.AddComponent<DOTweenAnimation>();
            // Each of the three boxes gets its own RanDomRewardVideo. Its groups are read only
            // after Fill has run on the box.
            foreach (var box in new[] { win.popupLuckyBox, win.popupLuckyBox1, win.popupRewardVideo })
            {
                var reward = box.AddComponent<RanDomRewardVideo>();
                Wire.Fill(box);
                // The box itself and every part of its reward start hidden.
                foreach (var hidden in new[] { box, reward.groupCoin, reward.groupGem, reward.groupBoost, Wire.Get<GameObject>(reward, "objReward"), Wire.Get<GameObject>(reward, "btnClaim") })
                    hidden.SetActive(false);
            }
        }

        static void BonusMap()
        {
            // First throws if no root object is named "Canvas", so the map must have one.
            var canvas = GameHost.Roots().First(r => r.name == "Canvas");

            // The daily bonus: a box a day (background, icon and "today" mark), the opening box's animation.
            var daily = canvas.GetComponentInChildren<DailyBonus>(true);
            // The days are named Day1 to Day7; i counts from 0, hence i + 1.
            var days = Wire.Many(7, i => Wire.Add<Image>(daily.gameObject, "Day" + (i + 1)).gameObject);
            // These lists hold one entry a day, in day order, so index 0 is Day1.
            Wire.Set(daily, "ListBg", days.Select(d => Wire.Add<Image>(d, "Bg")).ToArray());
            Wire.Set(daily, "LstIcon", days.Select(d => Wire.Add<ZoomBtn>(d, "Icon").gameObject.AddComponent<Image>()).ToArray());
            Wire.Set(daily, "LstToday", days.Select(d => Wire.Add<Image>(d, "Today")).ToArray());
            // There are seven unlocked and seven locked icons, one of each for every day.
            Wire.Set(daily, "LstSprIconUnlock", Wire.Assets<Sprite>(7));
            Wire.Set(daily, "LstSprIconLock", Wire.Assets<Sprite>(7));
            Wire.Get<GameObject>(daily, "boxSmall").AddComponent<SkeletonGraphic>();
            // All of these parts start hidden.
            foreach (var name in new[] { "BoxGroup", "boxSmall", "boxBig", "groupCoin", "groupGem", "groupBoost", "btnOK" })
                Wire.Get<GameObject>(daily, name).SetActive(false);

            // The achievements: what each one counts, its three goals and their gems.
            var achievements = Wire.Add<AchievementControl>(canvas, "Achievements");
            achievements.gridView = Wire.Child(achievements.gameObject, "Grid");
            // Each line gives a type, a name and a goal text with {0}, then its three goals in
            // rising order.
            achievements.achievements = new[]
            {
                Achievement(AchievementType.Type7, "Loyal chef", "Play on {0} days", 1, 7, 30),
                Achievement(AchievementType.Type6, "Happy customers", "Serve {0} customers", 50, 500, 5000),
                Achievement(AchievementType.Type1, "Full house", "Call {0} more customers", 1, 10, 50),
                Achievement(AchievementType.Type2, "Overtime", "Buy more time {0} times", 1, 10, 50),
                Achievement(AchievementType.Type3, "Combo x3", "Make {0} combos of 3", 10, 100, 1000),
                Achievement(AchievementType.Type4, "Combo x4", "Make {0} combos of 4", 10, 100, 1000),
                Achievement(AchievementType.Type5, "Combo x5", "Make {0} combos of 5", 10, 100, 1000),
                Achievement(AchievementType.Type8, "Well liked", "Get {0} likes", 20, 200, 2000),
                Achievement(AchievementType.Type9, "Burger king", "Sell {0} burgers", 50, 500, 5000),
                Achievement(AchievementType.Type10, "Hot dogs", "Sell {0} hot dogs", 50, 500, 5000),
                Achievement(AchievementType.Type11, "Coffee time", "Sell {0} coffees", 50, 500, 5000),
                Achievement(AchievementType.Type12, "Crispy fries", "Sell {0} fries", 50, 500, 5000),
                Achievement(AchievementType.Type13, "Fisherman", "Sell {0} fish", 50, 500, 5000),
                Achievement(AchievementType.Type14, "Grand chef", "Sell {0} lobsters and steaks", 50, 500, 5000),
            };
            Wire.Fill(achievements.gameObject);

            // The top bar's video popup: the reward of a video watched on the map.
            var top = canvas.GetComponentInChildren<TopBarMap>(true);
            var video = top.popupVideo.AddComponent<PopupWatchVideo>();
            Wire.Set(video, "box", Wire.Add<SkeletonGraphic>(video.gameObject, "Box"));
            Wire.Fill(video.gameObject);
            foreach (var group in new[] { video.groupReward, video.groupGem, video.groupBoost, video.groupComeback }) group.SetActive(false);
        }

        /// <summary>
        /// Each goal fills in the text, so "Serve {0} customers" with 50, 500 and 5000 gives "Serve
        /// 50 customers", "Serve 500 customers" and "Serve 5000 customers". Every achievement then
        /// gets the same 5, 10 and 20, followed by two zeros.
        /// </summary>
        static AchievementObj Achievement(AchievementType type, string name, string content, int level1, int level2, int level3) =>
            new AchievementObj(type, name, new[] { level1, level2, level3 }.Select(n => string.Format(content, n)).ToArray(),
                level1, level2, level3, 5, 10, 20, 0, 0);

        // An achievement's line in the list: name, goal, progress, stars, the claim button and the gems that fly up.
        static GameObject BonusPrefab(string path)
        {
            // Any other path gives null.
            if (path != "Prefab/Achievement/ItemAchievement") return null;
            var item = Wire.Add<AchievementItem>(null, "ItemAchievement");
            // The stars are Star0 to Star2; they count from 0, unlike the days.
            item.star = Wire.Many(3, i => Wire.Child(item.gameObject, "Star" + i));
            Wire.Set(item, "gemIcon", Wire.Add<RewardGemAchi>(item.gameObject, "GemIcon").gameObject);
            Wire.Fill(item.gameObject);
            // The three stars and the gem icon start hidden.
            foreach (var hidden in item.star.Append(Wire.Get<GameObject>(item, "gemIcon"))) hidden.SetActive(false);
            return item.gameObject;
        }
    }
}
