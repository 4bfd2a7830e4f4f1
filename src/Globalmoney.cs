using UnityEngine;

/// <summary>
/// Dungeon completion flags shared across scenes through static fields; they reset when the
/// application restarts.
/// </summary>
public class Globalmoney : MonoBehaviour
{
    public static bool Dngreward1 = false;
    public static bool Dngreward2 = false;
    public static bool Dngreward3 = false;
    public static bool Dngreward4 = false;
    public static bool Dngreward5 = false;
    public static bool Dngreward6 = false;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
