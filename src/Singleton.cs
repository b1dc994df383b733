using UnityEngine;

/// <summary>
/// Gives the scene's one T: each T takes the place when it wakes, so a scene loaded afresh
/// brings its own.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance { get; private set; }

    protected virtual void Awake()
    {
        Instance = this as T;
    }
}
