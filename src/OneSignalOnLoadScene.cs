/*
 * Sets up OneSignal push notifications when the scene starts and turns opened notifications into
 * rewards or screen requests. Start clears the three static show flags, keeps the first instance,
 * then registers the received and opened handlers. Both handlers do nothing while a GameManage or
 * GamePlay singleton exists. An opened notification whose additional data carries gems or coins
 * grants them and shows an alert. An iap or upgrade key only sets a public static flag.
 */
using System;
using System.Collections.Generic;
using TheNextFlow.UnityPlugins;
using UnityEngine;

public class OneSignalOnLoadScene : MonoBehaviour {
   
   // Receive Static
   public static OneSignalOnLoadScene instance;
   /// <summary>
   /// Static, so they outlive this component. HandleNotificationOpened sets them true and every
   /// Start resets them to false.
   /// </summary>
   public static bool showGemsIAPScreen = false;
   public static bool showCoinsIAPScreen = false;
   public static bool showUpgradeScreen = false;
   static string extraMessage;

   void Start ()
   {
      showGemsIAPScreen = false;
      showCoinsIAPScreen = false;
      showUpgradeScreen = false;

      // Keeps the first component to start. Later ones leave instance alone but still run
      // initialization.
      if (instance == null)
      {
         instance = this;
      }

      InitializeOneSignal();

   }

   public void InitializeOneSignal ()
   {
      extraMessage = null;
      OneSignal.StartInit ("ONESIGNAL_APP_ID")
         .Settings(new Dictionary<string, bool>() {
               {OneSignal.kOSSettingsAutoPrompt, true},
               {OneSignal.kOSSettingsInAppLaunchURL, true}})
         .HandleNotificationOpened (HandleNotificationOpened)
         .HandleNotificationReceived (HandleNotificationReceived)
         .InFocusDisplaying(OneSignal.OSInFocusDisplayOption.InAppAlert)
         .EndInit ();
   }

   static void HandleNotificationReceived (OSNotification notification)
   {

      // Uses Unity object truthiness: if either singleton is alive and not destroyed, the
      // notification is skipped entirely.
      if (Singleton<GameManage>.Instance || Singleton<GamePlay>.Instance)
      {
         return;
      }

      OSNotificationPayload payload = notification.payload;
      string message = payload.body;
      Dictionary<string, object> additionalData = payload.additionalData;

      extraMessage = "Notification received with text: " + message;

      if (additionalData != null)
      {
      }
   }

   public static void HandleNotificationOpened (OSNotificationOpenedResult result)
   {

      if (Singleton<GameManage>.Instance || Singleton<GamePlay>.Instance)
      {
         return;
      }

      OSNotificationPayload payload = result.notification.payload;
      Dictionary<string, object> additionalData = payload.additionalData;
      string message = payload.body;
      string actionID = result.action.actionID;

      extraMessage = "Notification opened with text: " + message;

      // Keys are checked in the order gems, coins, iap, upgrade, and only the first one present
      // acts. For example, data holding both gems and coins grants only the gems.
      if (additionalData != null) {	
         if (additionalData.ContainsKey("gems")) {
            message = "You have received " + additionalData ["gems"] + " gems.";
            // The value is parsed from its string form, so a payload value of 50 or "50" both add
            // 50 gems. Text that is not an integer makes int.Parse throw.
            GameConstan.AddGem(int.Parse(additionalData ["gems"].ToString()), true);
         } else if(additionalData.ContainsKey("coins")) {
            message = "You have received " + additionalData ["coins"] + " coins.";
            GameConstan.AddCoin (int.Parse (additionalData ["coins"].ToString ()),true);
         } else if(additionalData.ContainsKey("iap")) {
            string extra = additionalData ["iap"].ToString ();
            // An iap value other than gems or coins sets no flag.
            if (extra.Equals ("gems")) {
               showGemsIAPScreen = true;
            } else if (extra.Equals ("coins")) {
               showCoinsIAPScreen = true;
            }
         } else if(additionalData.ContainsKey("upgrade")) {
            showUpgradeScreen = true;
         }

         // The alert only follows a currency grant, so iap and upgrade notifications open without
         // one.
         if (additionalData.ContainsKey("gems") || additionalData.ContainsKey("coins")) {
            MobileNativePopups.OpenAlertDialog("Congratulations!", message, "OK", () => {});
         }
      }
   }
}
