/*
 * Three parallel flows, one per difficulty, each play a sound, wait in a coroutine until it stops,
 * then show that difficulty's instructions object. The public entry points serve as button
 * handlers; the second-stage methods show the object only when their sound is not playing, so
 * calling them directly mid-sound does nothing.
 */
using System.Collections;
using UnityEngine;

public class CaraBermain : MonoBehaviour
{
    public AudioSource mudahSound;
    public AudioSource sedangSound;
    public AudioSource susahSound;
    public GameObject CaraMudah, CaraSedang, CaraSusah;
    public void Mudah()
    {
        StartCoroutine(mudahButtonPlay());
    }
    IEnumerator mudahButtonPlay()
    {
        mudahSound.Play();
        // WaitWhile checks once per frame, so the panel appears on the first frame after the clip
        // has stopped.
        yield return new WaitWhile(()=>mudahSound.isPlaying);
        caramainMudah();
    }
    public void caramainMudah()
    {   
        if(mudahSound.isPlaying == false)
        {
            CaraMudah.SetActive(true);
        }

    }

    public void Sedang()
    {
        StartCoroutine(sedangButtonPlay());
    }
    IEnumerator sedangButtonPlay()
    {
        sedangSound.Play();
        yield return new WaitWhile(()=>sedangSound.isPlaying);
        caramainsedang();
    }
    public void caramainsedang()
    {   
        if(sedangSound.isPlaying == false)
        {
            CaraSedang.SetActive(true);
        }

    }

    public void Susah()
    {
        StartCoroutine(susahButtonPlay());
    }
    IEnumerator susahButtonPlay()
    {
        susahSound.Play();
        yield return new WaitWhile(()=>susahSound.isPlaying);
        caramainsusah();
    }
    public void caramainsusah()
    {   
        if(susahSound.isPlaying == false)
        {
            CaraSusah.SetActive(true);
        }

    }

}
