/*
 * Keeps saved values as strings in one static dictionary, with helpers that flatten bool arrays to
 * digit strings and other arrays to bracketed comma lists. Load reads the save file as "key,value"
 * lines into that dictionary, and Save writes it back through the Base64 helper class. If the file
 * that Load reads contains a comma, it is treated as plain old-format text and its keys go into
 * oldKeyList, so a normal Save leaves them out. A normal Save writes only when a "check_data" key
 * is present, while Save(true) writes every key.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public static class Memorizer
{
    public static string SAVE_FILEPATH = Application.persistentDataPath + "/save_data";
    public static Dictionary<string, string> list = new Dictionary<string, string>();
    /// <summary>
    /// Holds the keys read from an old-format file, which Save(false) skips.
    /// </summary>
    static List<string> oldKeyList = new List<string>();

    public static bool HasKey(string key)
    {
        return list.ContainsKey(key);
    }

    public static void SetString(string key, string value)
    {
        if (list.ContainsKey(key))
        {
            list[key] = value;
        }
        else
        {
            list.Add(key, value);
        }
    }

    public static string GetString(string key)
    {

        // Throws KeyNotFoundException for an absent key, so callers check HasKey first.
        return list[key];
    }

    public static void SetBoolArray(string key, bool[] values)
    {
        StringBuilder sData = new StringBuilder();
        for (int i = 0; i < values.Length; i++)
        {
            // One character per element: {true,false,true} is stored as "101".
            sData.Append(values[i] ? 1 : 0);
        }

        if (list.ContainsKey(key))
        {
            list[key] = sData.ToString();
        }
        else
        {
            list.Add(key, sData.ToString());
        }
    }
    /// <summary>
    /// Stores each element through its ToString, so an element whose text contains a comma would
    /// split apart again on reading.
    /// </summary>
    public static void SetArray<T>(string key, T[] values)
    {
        StringBuilder sData = new StringBuilder();
        sData.Append("[");
        for (int i = 0; i < values.Length; i++)
        {
            sData.Append(values[i]);
            // Every element, including the last, is followed by a comma: {1,2} becomes "[1,2,]".
            sData.Append(",");
        }
        sData.Append("]");

        if (list.ContainsKey(key))
        {
            list[key] = sData.ToString();
        }
        else
        {
            list.Add(key, sData.ToString());
        }
    }

    public static bool[] GetBoolArray(string key)
    {
        // Reads one element per stored character, and any character other than '1' reads as false.
        bool[] bools = new bool[list[key].Length];
        for (int i = 0; i < bools.Length; i++)
        {
            bools[i] = list[key].Substring(i, 1) == "1";
        }
        return bools;
    }

    public static T[] GetArray<T>(string key)
    {
        string str = list[key].Replace("[", string.Empty).Replace("]", string.Empty);
        // Because of the trailing comma, "[1,2,]" splits into "1", "2" and "", giving one more
        // slot than was stored; "[]" yields a single empty piece.
        string[] strArray = str.Split(",".ToCharArray());

        T[] array = new T[strArray.Length];
        for (int i = 0; i < strArray.Length; i++)
        {
            // If a parse fails, the slot keeps default(T).
            TryParse<T>(strArray[i], ref array[i]);
        }

        return array;
    }

    /// <summary>
    /// Returns false, leaving result unchanged, if no converter is found or conversion throws.
    /// </summary>
    public static bool TryParse<T>(string input, ref T result)
    {
        try
        {
            var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(T));
            if (converter != null)
            {
                result = (T)converter.ConvertFromString(input);
                return true;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }


    public static void Save(bool fromSaveDataCheck = false)
    {
        if (!Directory.Exists(Application.persistentDataPath))
        {
            Directory.CreateDirectory(Application.persistentDataPath);
        }

        bool isSaveData = false;

        StringBuilder sData = new StringBuilder();
        if (fromSaveDataCheck)
        {
            foreach (KeyValuePair<string, string> pair in list)
            {
                sData.AppendLine(pair.Key + "," + pair.Value);
            }
            isSaveData = true;
        }
        else
        {
            foreach (KeyValuePair<string, string> pair in list)
            {
                // Without this key anywhere in the dictionary, a normal Save leaves the file
                // untouched.
                if (pair.Key == "check_data")
                {
                    isSaveData = true;
                }

                if (oldKeyList.Contains(pair.Key))
                {
                    continue;
                }

                sData.AppendLine(pair.Key + "," + pair.Value);
            }
        }

        if (isSaveData)
        {
            Base64.WriteAllText(SAVE_FILEPATH, sData.ToString());
        }
    }

    public static void Load()
    {
        if (!File.Exists(SAVE_FILEPATH))
        {
            // With no file yet, this writes only if the dictionary already holds "check_data".
            Save();
            return;
        }

        string sData = File.ReadAllText(SAVE_FILEPATH, Encoding.UTF8);

        //旧データ互換用
        if (sData.IndexOf(",") > 0)
        {
            // Only a comma after the first character marks plain old-format text; anything else is
            // passed through DecodeToString.
            SaveDataCheckManager.oldData = true;
        }
        else
        {
            sData = Base64.DecodeToString(sData);
        }


        // Removing '\r' lets files with CRLF line endings split cleanly on '\n'.
        string[] sLines = sData.Replace("\r", string.Empty).Split("\n".ToCharArray());
        foreach (string s in sLines)
        {
            // The limit of two parts keeps commas inside values: "k,[1,2,]" gives "k" and
            // "[1,2,]".
            string[] words = s.Split(new string[] { "," }, 2, System.StringSplitOptions.None);
            if (words.Length >= 2)
            {
                // Values already in memory, and the first of any duplicate lines, are kept.
                if (!list.ContainsKey(words[0]))
                {
                    if (SaveDataCheckManager.oldData) oldKeyList.Add(words[0]);
                    list.Add(words[0], words[1]);
                }
            }
        }
    }

    public static void DeleteAll()
    {
        Debug.Log("全部消したよ");
        // Empties the file, clears both collections and reloads, which leaves the dictionary
        // empty.
        File.WriteAllText(SAVE_FILEPATH, string.Empty, Encoding.UTF8);
        list = new Dictionary<string, string>();
        oldKeyList.Clear();
        Load();
    }
}
