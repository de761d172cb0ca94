/*
 * Lazy singleton accessor: Instance returns the cached T and searches the scene with
 * FindObjectOfType while the cache is null.
 */
using UnityEngine;

public class SMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour{

    private static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));
            }
            return instance;
        }
    }
}
