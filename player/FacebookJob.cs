// Facebook. The scripts that read and post the scores (one object, wired together), the map's sign-in and the
// level screen's leaderboard, asking friends for hearts with the requests inbox, and the rows those lists instantiate.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GamePlayer
{
    public static partial class Scenes
    {
        /// <summary>
        /// These are the scripts the Facebook object must hold. Only the ones still missing are
        /// added.
        /// </summary>
        static readonly Type[] FacebookScores = { typeof(FacebookSettingsEditor), typeof(OGScores), typeof(OGScoresPost), typeof(LocalScores),
            typeof(VelnefenFile), typeof(VelnefenFunc), typeof(fbImagesGet), typeof(LoadAllFriendsInfo) };

        static partial void AddFacebook(int scene)
        {
            // Scenes 0 and 1 get nothing.
            if (scene < 2) return;
            var screen = Built<LevelScreen>();

            // The scores' scripts: those the level screen's LocalScores brought, the rest added beside them.
            var fb = screen && screen._localScore ? screen._localScore.gameObject : Wire.Child(null, "Facebook");
            fb.name = "Facebook";
            // The object moves to the scene root, out from under the level screen.
            fb.transform.SetParent(null, false);
            // The check looks in children too, so a script already on a child is not added a
            // second time.
            foreach (var type in FacebookScores.Where(t => fb.GetComponentsInChildren(t, true).Length == 0)) fb.AddComponent(type);
            var settings = fb.GetComponentInChildren<FacebookSettingsEditor>(true);
            // Both fields get the same value, "scores".
            settings.OGscoresID = settings.OGactionType = "scores";
            settings.totalNoLevels = 120;
            // This one row prefab serves the friends list, the player's own row and the rank list.
            var row = Resources.Load<GameObject>("Facebook/ItemLeader");
            var friends = fb.GetComponentInChildren<LoadAllFriendsInfo>(true);
            friends.itemPrefab = row;
            // Without a level screen there is nothing to link; the map part below needs the
            // screen.
            if (!screen)
            {
                Wire.Fill(fb);
                return;
            }

            // The map: the sign-in button (the leaderboard's title and the like button show once signed in) and the
            // level screen's leaderboard list, where the player's own row and the friends' ranked rows go.
            var map = Built<UIMapHandle>();
            var levels = Built<ManageLevel>();
            var list = Wire.Get<Transform>(screen, "LstItems");
            // The screen and ManageLevel share the one LocalScores on the Facebook object.
            screen._localScore = levels._localScore = fb.GetComponentInChildren<LocalScores>(true);
            var manager = levels._fbManage;
            manager.userInfo = screen.userInfo = row;
            manager.LstRank = new[] { row };
            // The friends and the ranked rows go into the same container, the screen's LstItems.
            manager._parentRank = friends.container = list;
            manager.canvas = map.canvas;
            manager.prefabNoInternetConnect = map.prefabNoInternetConnect;
            // The level's login button is the manager's own Facebook button.
            levels.btnLoginFB = manager.btnFB;
            manager.btnLike.SetActive(false);
            manager.ObjTitle.SetActive(false);

            // Asking friends for hearts: the friends to ask, and the inbox of their requests (its button shows when one came).
            var ask = Wire.Add<AskHeart>(map.canvas, "AskHeart");
            ask.ObjItem = Resources.Load<GameObject>("Facebook/FriendsInfo");
            ask.ObjInboxItems = Resources.Load<GameObject>("Facebook/ItemsRequet");
            ask.PopupAsk = Wire.Child(ask.gameObject, "PopupAsk");
            ask.LstItems = Wire.Child(ask.PopupAsk, "Friends").transform;
            ask.PopupInbox = Wire.Child(ask.gameObject, "PopupInbox");
            ask.LstInboxItems = Wire.Child(ask.PopupInbox, "Requests").transform;
            // Fill runs on both objects: the scores' one and the asking one.
            Wire.Fill(fb, ask.gameObject);
            // The popups and the inbox button start hidden.
            foreach (var hidden in new[] { ask.PopupAsk, ask.PopupInbox, ask.btnInbox }) hidden.SetActive(false);
        }

        // The rows the leaderboard, the friends list and the inbox instantiate.
        static GameObject FacebookPrefab(string path)
        {
            // An unknown path gives null.
            Component row = path switch
            {
                "Facebook/ItemLeader" => Wire.Add<ItemLeader>(null, "ItemLeader"),
                "Facebook/FriendsInfo" => Wire.Add<FriendsInfo>(null, "FriendsInfo"),
                "Facebook/ItemsRequet" => Wire.Add<ItemsRequet>(null, "ItemsRequet"),
                _ => null
            };
            if (!row) return null;
            Wire.Fill(row.gameObject);
            // Friend rows start ticked.
            if (row is FriendsInfo friend) friend.Checkbox.isOn = true;
            // A request row's child Button calls its ClickButton.
            if (row is ItemsRequet request) Wire.Add<Button>(row.gameObject, "Button").onClick.AddListener(request.ClickButton);
            return row.gameObject;
        }
    }
}
