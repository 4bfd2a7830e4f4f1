/*
 * Manages the player's stamina and attacks in a dungeon scene. Every frame, Update refills stamina
 * by one. On key release it turns a left or right attack object on and charges 20, 30 or 50
 * stamina. Once stamina reaches zero it shows the lose screen and returns to scene 0. Public
 * methods repeat the same attacks, record a dungeon reward flag in Globalmoney before loading
 * scene 0, or load any scene by number. The level and coin labels are refreshed from PlayerPrefs
 * each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class HealthPlayer : MonoBehaviour
{
    public int MaxReward;
    public int MinReward;
    public Upgrade upgrade;
    public GameObject Left_Attack;
    public GameObject Right_Attack;
    public GameObject Left_Attack_Zone;
    public GameObject Right_Attack_Zone;
    public int Stamina;
    public Slider slider;
    private int minus1 = 1;
    public Text Txt;
    public Text Levle;
    public Text COINS;
    public GameObject Die;
    public GameObject Panel;
    public GameObject Music;
    public GameObject Lose;
    public GameObject Levels;

    /// <summary>
    /// Each attack method shows one side's attack object and hides the other side's, matching the
    /// key handlers in Update. Right3 and Left3 cost 50, Right2 and Left2 cost 30, and Right and
    /// Left cost 20.
    /// </summary>
    public void Right3()
    {
        Right_Attack.SetActive(true);
        Left_Attack_Zone.SetActive(false);
        Left_Attack.SetActive(false);
        Stamina_minus50();
    }
    public void Left3()
    {


        Left_Attack.SetActive(true);
        Right_Attack.SetActive(false);
        Right_Attack_Zone.SetActive(false);
        Stamina_minus50();
    }
    public void Right2()
    {
        Right_Attack.SetActive(true);
        Left_Attack_Zone.SetActive(false);
        Left_Attack.SetActive(false);
        Stamina_minus30();
    }
    public void Left2()
    {


        Left_Attack.SetActive(true);
        Right_Attack.SetActive(false);
        Right_Attack_Zone.SetActive(false);
        Stamina_minus30();
    }
    public void Right()
    {
        Right_Attack.SetActive(true);
        Left_Attack_Zone.SetActive(false);
        Left_Attack.SetActive(false);
        Stamina_minus20();
    }
    public void Left()
    {


        Left_Attack.SetActive(true);
        Right_Attack.SetActive(false);
        Right_Attack_Zone.SetActive(false);
        Stamina_minus20();
    }
    IEnumerator Village()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(0);
    }
    /// <summary>
    /// The reward flags are offset by one from the method names: Compleat sets Dngreward1,
    /// Compleat1 sets Dngreward2, and so on up to Compleat5, which sets Dngreward6. The flags are
    /// static, so they survive the load of scene 0.
    /// </summary>
    public void Compleat1()
    {
        Globalmoney.Dngreward2 = true;
        SceneManager.LoadScene(0);
    }
    public void Compleat2()
    {
        Globalmoney.Dngreward3 = true;
        SceneManager.LoadScene(0);
    }
    public void Compleat3()
    {
        Globalmoney.Dngreward4 = true;
        SceneManager.LoadScene(0);
    }
    public void Compleat4()
    {
        Globalmoney.Dngreward5 = true;
        SceneManager.LoadScene(0);
    }
    public void Compleat5()
    {
        Globalmoney.Dngreward6 = true;
        SceneManager.LoadScene(0);
    }
    public void Compleat()
    {
        Globalmoney.Dngreward1 = true;
        Debug.Log("It work (=");
        SceneManager.LoadScene(0);
    }
    public void Contineu(int _sceneNumber)
    {
        SceneManager.LoadScene(_sceneNumber);
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    private void Stamina_minus30()
    {
        Stamina = Stamina - 30;

    }
    private void Stamina_minus50()
    {
        Stamina = Stamina - 50;

    }
    private void Stamina_minus20()
    {
        Stamina = Stamina - 20;

    }

    // Update is called once per frame
    void Update()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install shows level 0 and 0
        // coins. These reads also replace upgrade.Lvl and upgrade.Money every frame.
        upgrade.Lvl = PlayerPrefs.GetInt("SaveLevel");
        upgrade.Money = PlayerPrefs.GetInt("Money");
        Levle.text = "" + upgrade.Lvl;
        COINS.text = "" + upgrade.Money;

        Txt.text = "";
        slider.value = Stamina;
        // This runs on every frame while Stamina stays at or below zero, and each run starts
        // another Village coroutine. For example, a drop to -5 runs it six times before the refill
        // lifts Stamina to 1.
        if (Stamina <= 0)
        {
            Right_Attack.SetActive(false);
            Left_Attack.SetActive(false);
            Die.SetActive(true);
            Panel.SetActive(true);
            Music.SetActive(false);
            Lose.SetActive(true);
            StartCoroutine(Village());
            Levels.SetActive(false);

        }
        // The clamp runs before the per-frame refill, so at full stamina the value alternates
        // between 101 after the refill and 100 at the next check. The slider, set above, is given
        // 101.
        if (Stamina >= 100)
        {
            Stamina = Stamina - minus1;
            Stamina = 100;


        }

        Stamina = Stamina + 1;
        // Keys are read on release and checked independently, so releasing several in one frame
        // fires each attack and charges each cost. X, S, E, R and D fire right; Z, W, Q, F and A
        // fire left. X, Z, A and D cost 20; W, S, Q and E cost 30; F and R cost 50.
        if (Input.GetKeyUp(KeyCode.X))
        {
            Right_Attack.SetActive(true);
            Left_Attack_Zone.SetActive(false);
            Left_Attack.SetActive(false);
            Stamina_minus20();

        }
        if (Input.GetKeyUp(KeyCode.Z))
        {


            Left_Attack.SetActive(true);
            Right_Attack.SetActive(false);
            Right_Attack_Zone.SetActive(false);
            Stamina_minus20();
        }
        if (Input.GetKeyUp(KeyCode.W))
        {


            Left_Attack.SetActive(true);
            Right_Attack.SetActive(false);
            Right_Attack_Zone.SetActive(false);
            Stamina_minus30();
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            Right_Attack.SetActive(true);
            Left_Attack_Zone.SetActive(false);
            Left_Attack.SetActive(false);
            Stamina_minus30();
        }
        if (Input.GetKeyUp(KeyCode.F))
        {


            Left_Attack.SetActive(true);
            Right_Attack.SetActive(false);
            Right_Attack_Zone.SetActive(false);
            Stamina_minus50();
        }
        if (Input.GetKeyUp(KeyCode.R))
        {
            Right_Attack.SetActive(true);
            Left_Attack_Zone.SetActive(false);
            Left_Attack.SetActive(false);
            Stamina_minus50();
        }
        if (Input.GetKeyUp(KeyCode.Q))
        {


            Left_Attack.SetActive(true);
            Right_Attack.SetActive(false);
            Right_Attack_Zone.SetActive(false);
            Stamina_minus30();
        }
        if (Input.GetKeyUp(KeyCode.E))
        {
            Right_Attack.SetActive(true);
            Left_Attack_Zone.SetActive(false);
            Left_Attack.SetActive(false);
            Stamina_minus30();
        }
        if (Input.GetKeyUp(KeyCode.A))
        {


            Left_Attack.SetActive(true);
            Right_Attack.SetActive(false);
            Right_Attack_Zone.SetActive(false);
            Stamina_minus20();
        }
        if (Input.GetKeyUp(KeyCode.D))
        {
            Right_Attack.SetActive(true);
            Left_Attack_Zone.SetActive(false);
            Left_Attack.SetActive(false);
            Stamina_minus20();

        }
    }
}
