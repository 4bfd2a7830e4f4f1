/*
 * Drives a walking enemy that moves along dir at speed. It loses one HP each time it enters a
 * "Die"-tagged trigger and is destroyed about a second after HP reaches zero. The trigger
 * callbacks halt it while a "Player" collider overlaps it and restart it at speed 1 when that
 * collider leaves. Start can launch two timed behaviours: Up freezes a growing enemy for UpTaime
 * seconds, and Dash moves the enemy to Dashportalend after five seconds, spawns Rasvarot there and
 * removes itself. The Animator integer "anim" carries the current state throughout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss : MonoBehaviour
{
    public int HP = 2;
    public GameObject Die_Zone;
    public float speed;
    public Vector2 dir;
    private Animator anim;
    public bool Growupenemy;
    public bool Dasher;
    public GameObject Dashportalend;
    public GameObject Rasvarot;
    public int UpTaime;
    public AudioSource DeadSound;


    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Resuming always uses 1, not whatever speed the inspector gave, so a slower or faster
            // enemy walks at 1 after its first contact with the player.
            speed = 1;
            Die_Zone.SetActive(false);
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            speed = 0;
            anim.SetInteger("anim", 3);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Die")
        {
            DeadSound.Play();
            anim.SetInteger("anim", 1);
            HP -= 1;

        }
    }
    IEnumerator Up()
    {
        speed = 0;
        anim.SetInteger("anim", 5);
        yield return new WaitForSeconds(UpTaime);
        // Clearing Growupenemy when the wait ends switches FixedUpdate from its growing branch
        // ("anim" 5) to its walking branch ("anim" 4).
        speed = 1;
        Growupenemy = false;
    }
    IEnumerator Dash()
    {
        yield return new WaitForSeconds(5);
        gameObject.transform.position = new Vector2(Dashportalend.transform.position.x, Dashportalend.transform.position.y);
        Instantiate(Rasvarot, gameObject.transform.position, Quaternion.identity);
        Destroy(gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        if (Dasher == true)
        {
            StartCoroutine(Dash());
        }

        if (Growupenemy == true)
        {
            anim.SetInteger("anim", 5);
            StartCoroutine(Up());
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (HP <= 0)
        {
            anim.SetInteger("anim", 2);
            speed = 0;
            Destroy(gameObject, 1f);
            Dasher = false;
        }
    }

    private void FixedUpdate()
    {
        if (Growupenemy == false)
        {
            // Time.deltaTime inside FixedUpdate returns the fixed step, so the enemy covers speed
            // times dir units per second, measured in its own local space because Translate
            // defaults to Space.Self.
            transform.Translate(speed * dir * Time.deltaTime);
            anim.SetInteger("anim", 4);
        }
        else
        {
            anim.SetInteger("anim", 5);
            transform.Translate(speed * dir * Time.deltaTime);
        }
    }
}
