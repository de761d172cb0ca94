/*
 * Receives Facebook and Twitter share results as status strings, and both handlers take the same
 * path. On "OK" it starts ServerManager's limitCallShare coroutine. If that reports true and
 * App.isPostBoost is set, it reads "shareChip" from the server bindings and, when the value is
 * positive, calls ChipAPI "addchip", then CheckPoint_Share on the response. Each path ends with
 * App.isPostBoost reset to false. Awake keeps the object across scene loads under the fixed name
 * "SNSManager".
 */
using UnityEngine;
using System;
using SylaRiaFramework;

public class SNSManager : SMonoBehaviour<SNSManager>
{
    int max_share_cnt = 0;
    int cnt = 0;

    // Use this for initialization
    void Awake () {
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        this.gameObject.name = "SNSManager";
    }

    public void OnPostFacebook(string status)
    {
        if(status == "OK")
		{
			Debug.Log("OnPostFacebook OK");
            // On success the flag reset waits inside this callback, so isPostBoost stays true
            // until the server answers.
            StartCoroutine(ServerManager.Instance.limitCallShare((resLimitCallShare) =>
            {
                if (resLimitCallShare)
                {
                    Debug.Log("OnPostFacebook OK boost:" + (App.isPostBoost));
                    if (App.isPostBoost)
                    {
                        int chip = 0;
                        // A failed parse leaves chip at 0, so the grant is skipped.
                        int.TryParse(Server.GetBind("shareChip", 0), out chip);
                        if (chip > 0)
                        {
                            ServerManager.instance.ChipAPI("addchip", chip, res => ReviewManager.instance.CheckPoint_Share());
                        }
                    }
                }
                //ボーナスフラグ元に戻す
                App.isPostBoost = false;
            }));
        }
        else if(status == "Cancel")
        {
            Debug.Log("OnPostFacebook Cancel");
            App.isPostBoost = false;
        }
        else
        {
            Debug.Log("OnPostFacebook NotFound");
            App.isPostBoost = false;
        }
    }
    public void OnPostTwitter(string status)
	{
		if(status == "OK")
		{
			Debug.Log("OnPostTwitter OK");
            // Same flow as the Facebook handler, differing only in log text.
            StartCoroutine(ServerManager.Instance.limitCallShare((resLimitCallShare) =>
            {
                if (resLimitCallShare)
                {
                    Debug.Log("OnPostTwitter OK boost:" + (App.isPostBoost));
                    if (App.isPostBoost)
                    {
                        int chip = 0;
                        int.TryParse(Server.GetBind("shareChip", 0), out chip);
                        if (chip > 0)
                        {
                            ServerManager.instance.ChipAPI("addchip", chip, res => ReviewManager.instance.CheckPoint_Share());
                        }
                    }
                }
                //ボーナスフラグ元に戻す
                App.isPostBoost = false;
            }));
        }
        else if(status == "Cancel")
        {
            Debug.Log("OnPostTwitter Cancel");
            App.isPostBoost = false;
        }
        else
        {
            Debug.Log("OnPostTwitter NotFound");
            App.isPostBoost = false;
        }

	}
}
