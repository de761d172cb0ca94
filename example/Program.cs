// The start: does the engine's part (creates the objects, runs their Awake) and makes each job's
// call once, as the game and the device would.
using SylaRiaFramework;
using UnityEngine;

NotificationManager notification = new GameObject("NotificationManager").AddComponent<NotificationManager>();
notification.h = new int[3];
new GameObject("SNS").AddComponent<SNSManager>();

// Save data: a second run shows what the first saved.
Memorizer.Load();
int runs = Memorizer.HasKey("run_count") ? int.Parse(Memorizer.GetString("run_count")) : 0;
Debug.Log("Save data: runs saved before: " + runs);
Memorizer.SetString("check_data", "1");
Memorizer.SetString("run_count", (runs + 1).ToString());
Memorizer.Save();

// Pause and resume.
notification.StartPause(true, new int[] { 5, 2, 1 }, 60, 5000m, 1.5m, 1234.56m, 80f, 10f, false, new string[] { "slime" }, new string[] { "Come back!" });
notification.StartPause(false, null, 0, 0m, 0m, 0m, 0f, 0f, false, null, null);
Debug.Log("Resumed: interval " + notification.background_interval + ", h " + string.Join("|", notification.h) + ", prod " + notification._prod + ", maxprod " + notification._maxprod + ", energy " + notification._energy);

// Share with the bonus.
Server.binds["shareChip"] = "10";
App.isPostBoost = true;
SNSManager.Instance.OnPostTwitter("OK");
Debug.Log("Chips: " + ServerManager.instance.chip);
