using UnityEngine;

/// <summary>
/// The player's level and coins; HealthPlayer sets both every frame from the saved SaveLevel and
/// Money.
/// </summary>
public class Upgrade : MonoBehaviour
{
    public int Lvl;
    public int Money;
}
