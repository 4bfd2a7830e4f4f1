/*
 * Runs a scripted boss whose health drains as it attacks. RandomAttack waits three seconds and
 * rolls one of three attack coroutines. Each attack subtracts its own damage from Hpboss and then
 * starts RandomAttack again, so a single chain of attacks keeps running until the object is
 * disabled. Update mirrors Hpboss on the slider, starts Phase2 once Hpboss falls to 150 or less,
 * and starts Win2 at zero. Attack3 changes its left spawn once phase two begins, and Win2 ends the
 * fight by disabling this object and showing the completion objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine;

public class BossFight : MonoBehaviour
{
    public int Hpboss;
    public Slider slider;
    public GameObject CompliteGame;
    public GameObject SaveZone;
    private Animator anim;
    public Transform SpamAttackLeft;
    public Transform SpamAttackRight;
    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    public GameObject Enemy4;
    public GameObject Slime_right;
    public GameObject Slime_left;
    public int EnemyNomber;
    public int AttackNomber;
    public int Attack1DamageBoss;
    public int Attack2DamageBoss;
    public Transform SpamAttack2Right;
    public Transform SpamAttack2Left;
    public int Attack3DamageBoss;
    public Transform ProjectileAttackLeft;
    public Transform ProjectileAttackRight;
    public GameObject ProdgectaileLeft1;
    public GameObject ProdgectaileRight1;
    public GameObject Music;
    public GameObject Win;
    public GameObject Explosion;
    public GameObject Hand;
    public int Phase2Taime;
    /// <summary>
    /// These are the horizontal spawn bounds for Attack2. Start fills them in from the two
    /// SpamAttack2 transforms.
    /// </summary>
    private float maxXLeft;
    private float minXLeft;
    private float maxXRight;
    private float minXRight;
    private bool phase2Started;
    public AudioSource SpamSound;
    public AudioSource Roar;
    public AudioSource Roar2;
    public AudioSource Roar3;
    public GameObject Boom;
    public GameObject Boom1;
    public GameObject Faitality;
    public GameObject MinusHandAttack;
    public AudioMixerGroup EnemyMixer;
    IEnumerator Win2()
    {
        SaveZone.SetActive(true);
        Boom1.SetActive(true);
        Faitality.SetActive(true);
        Music.SetActive(false);

        // Disabling the object after this wait also ends the attack chain, because Unity stops
        // coroutines on a deactivated GameObject. The lines after SetActive(false) still run,
        // since they come before any further yield.
        yield return new WaitForSeconds(Phase2Taime);
        Destroy(Boom1);
        EnemyMixer.audioMixer.SetFloat("MyExposedParam", -80);
        gameObject.SetActive(false);
        CompliteGame.SetActive(true);
        Win.SetActive(true);
    }
    IEnumerator Phase2()
    {
        Explosion.SetActive(true);
        Boom.SetActive(true);
        yield return new WaitForSeconds(Phase2Taime);
        Hand.SetActive(false);
        Destroy(Boom);
    }
    IEnumerator Attack3()
    {
        Hpboss -= Attack3DamageBoss;
        Roar3.Play();
        anim.SetInteger("anim", 3);
        yield return new WaitForSeconds(1);
        // Above 150 Phase2 has not started, so the left shot is a projectile. At 150 or less,
        // where Phase2 has hidden Hand, a slime spawns at MinusHandAttack instead.
        if (Hpboss > 150)
        {
            Instantiate(ProdgectaileLeft1, ProjectileAttackLeft.transform.position, Quaternion.identity);
        }
       else Instantiate(Slime_left, MinusHandAttack.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(1);
        Instantiate(ProdgectaileRight1, ProjectileAttackRight.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(3);
        StartCoroutine(RandomAttack());
    }

    IEnumerator Attack2()
    {


        // Float Random.Range can return either bound, so a slime may appear exactly at the edge of
        // its spawn strip.
        Vector2 spawnPosLeft = new Vector2(Random.Range(minXLeft, maxXLeft), SpamAttack2Left.position.y);
        Instantiate(Slime_left, spawnPosLeft, Quaternion.identity);
        Vector2 spawnPosRight = new Vector2(Random.Range(minXRight, maxXRight), SpamAttack2Right.position.y);
        Instantiate(Slime_right, spawnPosRight, Quaternion.identity);
        Roar2.Play();
        anim.SetInteger("anim", 2);
        yield return new WaitForSeconds(1);
        SpamSound.Play();
        anim.SetInteger("anim", 0);
        // Damage lands after the spawns and the one-second roar. Attack3, by contrast, deducts its
        // damage before its first wait.
        Hpboss -= Attack2DamageBoss;
        StartCoroutine(RandomAttack());
    }

    IEnumerator RandomAttack()
    {
        anim.SetInteger("anim", 0);
        yield return new WaitForSeconds(3);
        // The integer overload excludes the upper bound, so AttackNomber is 1, 2 or 3 and exactly
        // one branch runs.
        AttackNomber = Random.Range(1, 4);
        if (AttackNomber == 1)
        {
            StartCoroutine(Attack1());
        }
        if (AttackNomber == 2)
        {
            StartCoroutine(Attack2());
        }
        if (AttackNomber == 3)
        {
            StartCoroutine(Attack3());
        }
    }

    IEnumerator Attack1()
    {

        // This roll picks the enemy pair: 1 gives Enemy1 and Enemy2, 2 gives Enemy4 and Enemy3,
        // and 3 gives Enemy1 and Enemy3. The first of each pair always spawns left and the second
        // right.
        EnemyNomber = Random.Range(1, 4);
        Roar.Play();
        yield return new WaitForSeconds(2);
        anim.SetInteger("anim", 1);
        yield return new WaitForSeconds(1);
        SpamSound.Play();

        Hpboss -= Attack1DamageBoss;
        if (EnemyNomber == 1)
        {
            Instantiate(Enemy1, SpamAttackLeft.transform.position, Quaternion.identity);
            Instantiate(Enemy2, SpamAttackRight.transform.position, Quaternion.identity);
        }
        if (EnemyNomber == 2)
        {
            Instantiate(Enemy4, SpamAttackLeft.transform.position, Quaternion.identity);
            Instantiate(Enemy3, SpamAttackRight.transform.position, Quaternion.identity);
        }
        if (EnemyNomber == 3)
        {
            Instantiate(Enemy1, SpamAttackLeft.transform.position, Quaternion.identity);
            Instantiate(Enemy3, SpamAttackRight.transform.position, Quaternion.identity);
        }
        yield return new WaitForSeconds(1);
        StartCoroutine(RandomAttack());
        // The next cycle starts before this reset. RandomAttack sets the same value at its first
        // step, so either way "anim" ends at 0.
        anim.SetInteger("anim", 0);
    }
    // Start is called before the first frame update
    void Start()
    {
        // The bounds span the transform's width taken from localScale.x. For example, a transform
        // at x = 4 with scale 2 yields a range of 3 to 5.
        maxXRight = SpamAttack2Right.position.x + SpamAttack2Right.localScale.x / 2;
        minXRight = SpamAttack2Right.position.x - SpamAttack2Right.localScale.x / 2;
        maxXLeft = SpamAttack2Left.position.x + SpamAttack2Left.localScale.x / 2;
        minXLeft = SpamAttack2Left.position.x - SpamAttack2Left.localScale.x / 2;
        anim = GetComponent<Animator>();
        CompliteGame.SetActive(false);
        SaveZone.SetActive(false);
        // Each attack then lowers Hpboss. For example, starting at 300 with Attack1DamageBoss set
        // to 10, fifteen Attack1 rounds reach the phase-two line of 150.
        slider.value = Hpboss;
        StartCoroutine(RandomAttack());
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, but Phase2 is started once: a later start would touch the removed
        // Boom.
        if (Hpboss <= 150 && phase2Started == false)
        {
            phase2Started = true;
            StartCoroutine(Phase2());
        }
        slider.value = Mathf.Round(Hpboss);
        // Win2 starts once per frame while Hpboss <= 0 until the object is disabled.
        if (Hpboss <= 0)
        {
            StartCoroutine(Win2());
        }
    }
}
