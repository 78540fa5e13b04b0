/*
 * Plays the Animator state for each form or action, and for the forms that grant a power it
 * enables that power's component on the same object; the push methods only set Animator bools.
 * anim is cached in Awake, which must have run before any call.
 */
using UnityEngine;

public class ControlDeAnimaciones : MonoBehaviour
{
    [SerializeField]
    private GameObject farol;
    private Animator anim;
    public bool manosqu;
    public bool dashqu;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public void Manos()
    {
        anim.Play("Manos");
        manosqu = true;
    }

    public void Patas()
    {
        anim.Play("Patas");
        GetComponent<Legs>().enabled = true;
    }

    /// <summary>
    /// turbo sets dashqu and clears manosqu, while Manos sets manosqu but leaves dashqu as it is.
    /// </summary>
    public void turbo()
    {
        anim.Play("turbo");
        GetComponent<Dash>().enabled = true;
        dashqu = true;
        manosqu = false;
    }

    public void Alas()
    {
        anim.Play("Alas");
        GetComponent<Wings>().enabled = true;
    }

    public void planea()
    {
        anim.Play("planea");
    }

    public void Farol()
    {
        farol.SetActive(true);
    }

    public void cabesa()
    {
        anim.Play("cabesa");
    }

    public void empujar()
    {
        anim.SetBool("empuje", true);
    }

    public void desempujar()
    {
        anim.SetBool("empuje", false);
    }

    public void turboempuje()
    {
        anim.SetBool("turboempuje", true);
    }

    public void desturboempuje()
    {
        anim.SetBool("turboempuje", false);
    }
}
