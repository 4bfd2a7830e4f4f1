/*
 * Switches eleven UI labels between English and Russian strings set in the inspector.
 * RussianChange and EnglishChange only flip the static Russian flag. Update on every instance then
 * writes the matching strings each frame, so a change shows up on the next frame.
 */
using UnityEngine.UI;
using UnityEngine;

public class Lokalisation : MonoBehaviour
{
    /// <summary>
    /// Because the flag is static, the choice is shared by all instances and survives scene loads.
    /// </summary>
    public static bool Russian = false;
    public string English1;
    public string English2;
    public string English3;
    public string English4;
    public string English5;
    public string English6;
    public string English7;
    public string English8;
    public string English9;
    public string English10;
    public string English11;
    public string Russian1;
    public string Russian2;
    public string Russian3;
    public string Russian4;
    public string Russian5;
    public string Russian6;
    public string Russian7;
    public string Russian8;
    public string Russian9;
    public string Russian10;
    public string Russian11;
    public Text RyssianText1;
    public Text RyssianText2;
    public Text RyssianText3;
    public Text RyssianText4;
    public Text RyssianText5;
    public Text RyssianText6;
    public Text RyssianText7;
    public Text RyssianText8;
    public Text RyssianText9;
    public Text RyssianText10;
    public Text RyssianText11;
    public void RussianChange()
    {
        Russian = true;
    }
    public void EnglishChange()
    {
        Russian = false;
    }

    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // All eleven pairs are written every frame, so each of the eleven Text fields needs an
        // object assigned. Any text set elsewhere on these labels is overwritten at once.
        if (Russian == true)
        {
            RyssianText1.text = Russian1 ;
             RyssianText2.text = Russian2;
            RyssianText3.text = Russian3;
            RyssianText4.text = Russian4;
            RyssianText5.text = Russian5;
            RyssianText6.text = Russian6;
             RyssianText7.text = Russian7;
             RyssianText8.text = Russian8;
              RyssianText9.text = Russian9;
             RyssianText10.text = Russian10;
            RyssianText11.text = Russian11;
        }
        else 
        {
            RyssianText1.text = English1;
            RyssianText2.text = English2;
            RyssianText3.text = English3;
            RyssianText4.text = English4;
            RyssianText5.text = English5;
            RyssianText6.text = English6;
            RyssianText7.text = English7;
            RyssianText8.text = English8;
            RyssianText9.text = English9;
            RyssianText10.text = English10;
            RyssianText11.text = English11;
        }
    }
}
