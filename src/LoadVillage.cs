/*
 * Ends the run when a "Die"-tagged collider enters this trigger: the music stops, the lose panel
 * appears, and after three seconds Village loads scene 0. Each such entry starts its own timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class LoadVillage : MonoBehaviour
{
    public GameObject Panel;
    public GameObject Lose;
    public GameObject Music;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Die")
        {
            Music.SetActive(false);
            Lose.SetActive(true);
            Panel.SetActive(true);
            StartCoroutine(Village());
        }
    }
    IEnumerator Village()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(0);
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
