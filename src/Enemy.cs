/*
 * Controls a walking enemy that stops when it touches a "Player" collider and dies when it enters
 * a "Die"-tagged trigger, unless it is blocking. Two optional loops run as coroutines handed off
 * through Update. The shield loop blocks every ShieldTaime seconds, and the mage loop halts,
 * shoots Bullet from Shoutpoint, then walks on at HitSpeed. The flags Block, UseShield, Shout and
 * Dead pass state between the coroutines, Update and the trigger callback. Once Dead is set,
 * Update clears the loop flags every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public float speed;
    public Vector2 dir;
    private Animator anim;
    public bool Shield;
    public bool UseShield;
    public bool Dead;
    public float HitSpeed;
    public bool Block;
    public float destroyTime;
    public bool Mage;
    public bool Shout;
    public GameObject Bullet;
    public Transform Shoutpoint;
    public int ShieldTaime;
    public AudioSource DeadSound;
   

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            speed = 0;
            anim.SetInteger("anim", 2);
        }
        // While Block is true the hit is ignored entirely, so the enemy cannot die during its
        // two-second block.
        if (collision.gameObject.tag == "Die" && Block == false)
        {
            speed = 0;
            Mage = false;
            anim.SetInteger("anim", 1);
            DeadSound.pitch = Random.Range(0.9f, 1.2f);
            DeadSound.Play();
            Destroy(gameObject, destroyTime);
            Dead = true;
        }
    }
    /// <summary>
    /// Every ShieldTaime seconds blocks for 2 seconds; the next cycle is started by Update on
    /// UseShield, which also brings the walk back at HitSpeed.
    /// </summary>
    IEnumerator SkeletoneShield()
    {

        yield return new WaitForSeconds(ShieldTaime);
        speed = 0;
        Debug.Log("It_Work");
        anim.SetInteger("anim", 3);
        Block = true;
        yield return new WaitForSeconds(2);
        UseShield = true;
        Block = false;
        if (Dead == false)
        {
            anim.SetInteger("anim", 0);
        }
        else
        {
            anim.SetInteger("anim", 1);
        }
    }
    IEnumerator MageShout()
    {
        // Each round waits three seconds, halts for one second to aim, then shoots. Update sees
        // Shout and starts the next round, so shots come about every four seconds.
        if (Dead == false)
        {
            yield return new WaitForSeconds(3);
            // A Mage killed during a wait neither stops to aim nor shoots.
            if (Dead == true)
            {
                yield break;
            }
            speed = 0;
            anim.SetInteger("anim", 2);
            yield return new WaitForSeconds(1);
            if (Dead == true)
            {
                yield break;
            }
            Shout = true;
            Instantiate(Bullet, Shoutpoint.position, Quaternion.identity);
        }
        else
        {
            anim.SetInteger("anim", 1);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // When Dead starts false, the first step of both coroutines is only a wait, so anim is
        // assigned before either of them uses it.
        if (Mage == true)
        {
            StartCoroutine(MageShout());
            Shout = false;
        }
        Block = false;
        Dead = false;
        if (Shield == true)
        {
            StartCoroutine(SkeletoneShield());
            UseShield = false;
        }
        anim = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        if (Shout == true && Dead == false)
        {
            speed = HitSpeed;

            Shout = false;
            anim.SetInteger("anim", 0);
            StartCoroutine(MageShout());
        }
        if (Block == true)
        {
            speed = 0;
        }
        // This block sits before the UseShield check. A shield cycle that finishes after death
        // therefore has its UseShield cleared and is not restarted.
        if (Dead == true)
        {
            ShieldTaime = 100000;
            Shield = false;
            UseShield = false;
            Mage = false;
            Shout = false;
            speed = 0;
        }
        if (UseShield == true)
        {
            UseShield = false;
            speed = HitSpeed;
            StartCoroutine(SkeletoneShield());
        }

    }
    private void FixedUpdate()
    {

        transform.Translate(speed * dir * Time.deltaTime);
    }
}
