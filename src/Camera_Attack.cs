/*
 * Drives one Animator integer parameter, "Anim", from keyboard input and from two public methods.
 * Pressing a watched key sets it to 1 and releasing one sets it to 2. left and Right play the same
 * 1-then-2 pulse through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Camera_Attack : MonoBehaviour
{
    /// <summary>
    /// Fetched from the same GameObject in Start; every other method writes through it.
    /// </summary>
    Animator anim;

    /// <summary>
    /// Sets 1, then after 0.15 seconds of scaled game time sets 2.
    /// </summary>
    IEnumerator Right1()
    {
        anim.SetInteger("Anim", 1);
        yield return new WaitForSeconds(.15f);
        anim.SetInteger("Anim", 2);
    }
    /// <summary>
    /// Same pulse as Right1.
    /// </summary>
    IEnumerator left1()
    {
        anim.SetInteger("Anim", 1);
        yield return new WaitForSeconds(.15f);
        anim.SetInteger("Anim", 2);
    }
    public void left()
    {
        // Each call starts its own coroutine, so two calls within 0.15 seconds overlap and both
        // later write 2.
        StartCoroutine(left1());
    }
    public void Right()
    {
        StartCoroutine(Right1());
    }
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Every check runs each frame and the last SetInteger wins; releasing A while pressing D
        // in one frame writes 2, then 1, leaving 1.
        if(Input.GetKeyUp(KeyCode.R))
        {
            anim.SetInteger("Anim",2);
        }
        if (Input.GetKeyUp(KeyCode.F))
        {
            anim.SetInteger("Anim", 2);
        }
        if (Input.GetKeyDown(KeyCode.F))
        {
            anim.SetInteger("Anim", 1);

        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            anim.SetInteger("Anim", 1);

        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            anim.SetInteger("Anim", 1);
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            anim.SetInteger("Anim", 1);
        }

        // S and W presses are checked above this, so releasing S while pressing W in one frame
        // leaves 2.
        if (Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.W))
        {
            anim.SetInteger("Anim", 2);
        }
        if (Input.GetKeyUp(KeyCode.Z) || Input.GetKeyUp(KeyCode.X))
        {
            anim.SetInteger("Anim", 2);
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            anim.SetInteger("Anim", 1);

        }
        if (Input.GetKeyDown(KeyCode.Z))
        {
            anim.SetInteger("Anim", 1);

        }

        if (Input.GetKeyUp(KeyCode.Q) || Input.GetKeyUp(KeyCode.E))
        {
            anim.SetInteger("Anim", 2);
        }

        if (Input.GetKeyDown(KeyCode.Q))
        {
            anim.SetInteger("Anim", 1);

        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            anim.SetInteger("Anim", 1);

        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            anim.SetInteger("Anim", 2);
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            anim.SetInteger("Anim",1);

        }

        if (Input.GetKeyUp(KeyCode.D))
        {
            anim.SetInteger("Anim", 2);
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            anim.SetInteger("Anim", 1);
        }

    }

}
