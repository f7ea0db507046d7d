/*
 * Deals damage to animals that enter this object's trigger collider and plays feedback.
 * OnTriggerEnter picks the animal script by the collider's tag, calls its Hurted with atk, then
 * reads its isDie flag. A living animal plays its hit motion from a child HitMove and its own cry,
 * while a dead one stops the AudioSource. All six tags share that one AudioSource, so a new cry
 * only starts when no clip is playing.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;
public class Battle : MonoBehaviour
{
    /// <summary>
    /// Damage per trigger entry. At 20, a bull with 250 Hp needs 13 hits (12 leave 10, the 13th
    /// takes it to -10), and a deer with 120 Hp needs 6.
    /// </summary>
    private float atk = 20;
    AudioSource adAnimals;
    public AudioClip bull;
    public AudioClip pig;
    public AudioClip goat;
    public AudioClip bear;
    public AudioClip wolf;
    public AudioClip dear;
    void Start()
    {
        adAnimals = GetComponent<AudioSource>();
    }
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "bear")
        {
            other.GetComponent<AnimalHP>().Hurted(atk);
            if (!other.GetComponent<AnimalHP>().isDie)
            {
                other.GetComponentInChildren<HitMove>().HitM();
                if (!adAnimals.isPlaying) { adAnimals.PlayOneShot(bear); }
            }
            else { adAnimals.Stop(); }
        }
        if (other.tag == "pig")
        {
            other.GetComponent<Pig>().Hurted(atk);
            if (!other.GetComponent<Pig>().isDie)
            {
                other.GetComponentInChildren<HitMove>().HitM();
                if(!adAnimals.isPlaying) {  adAnimals.PlayOneShot(pig); }
            }
            else { adAnimals.Stop(); }
        }
        if (other.tag == "wolf")
        {
            other.GetComponent<Wolf>().Hurted(atk);
            if (!other.GetComponent<Wolf>().isDie)
            {
                other.GetComponentInChildren<HitMove>().HitM();
                if (!adAnimals.isPlaying) {adAnimals.PlayOneShot(wolf);}
            }
            else { adAnimals.Stop(); }
        }
        if (other.tag == "goat")
        {
            other.GetComponent<Goat>().Hurted(atk);
            if (!other.GetComponent<Goat>().isDie)
            {
                other.GetComponentInChildren<HitMove>().HitM();
                if (!adAnimals.isPlaying) { adAnimals.PlayOneShot(goat); }
            }
            else { adAnimals.Stop(); }
        }
        if (other.tag == "bull")
        {
            other.GetComponent<Bull>().Hurted(atk);
            // Bull and Dear set isDie only in their own Update, so the hit that brings Hp to zero
            // still reads as alive here and plays the hit motion and cry.
            if (!other.GetComponent<Bull>().isDie)
            {
                other.GetComponentInChildren<HitMove>().HitM();
                if (!adAnimals.isPlaying) { adAnimals.PlayOneShot(bull); }
            }
            else { adAnimals.Stop(); }
        }
        if (other.tag == "dear")
        {
            other.GetComponent<Dear>().Hurted(atk);
            if (!other.GetComponent<Dear>().isDie)
            {
                other.GetComponentInChildren<HitMove>().HitM();
                if (!adAnimals.isPlaying) { adAnimals.PlayOneShot(dear); }
            }
            else { adAnimals.Stop(); }
        }
    }
}
