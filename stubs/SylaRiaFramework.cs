// A plain stand-in for the maker's framework SylaRiaFramework and the game's server behind it,
// which can't be had here: the server's binds, share limit and chips are held in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SylaRiaFramework
{
    public static class Server
    {
        /// <summary>
        /// The values the server binds to keys.
        /// </summary>
        public static Dictionary<string, string> binds = new Dictionary<string, string>();

        public static string GetBind(string key, object defaultValue)
        {
            string value;
            return binds.TryGetValue(key, out value) ? value : defaultValue.ToString();
        }
    }

    public class ServerManager
    {
        public static ServerManager instance = new ServerManager();
        public static ServerManager Instance
        {
            get
            {
                return instance;
            }
        }

        public int shareLimit = 1;
        public int shareCount;
        public int chip;

        /// <summary>
        /// Answers whether this share is still within the share limit.
        /// </summary>
        public IEnumerator limitCallShare(Action<bool> callback)
        {
            yield return null;
            shareCount++;
            callback(shareCount <= shareLimit);
        }

        public void ChipAPI(string api, int chip, Action<bool> callback)
        {
            if (api == "addchip")
            {
                this.chip += chip;
            }
            callback(api == "addchip");
        }
    }

    public class ReviewManager
    {
        public static ReviewManager instance = new ReviewManager();

        public int shareCheckPoints;

        public void CheckPoint_Share()
        {
            shareCheckPoints++;
            Debug.Log("ReviewManager: share checkpoint reached");
        }
    }
}
