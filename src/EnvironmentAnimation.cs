/*
 * Plays an intro animation each time the object is enabled. It shows a lock sprite unless the
 * StadiumUnlocked pref exists. Then, every Delay seconds, it slides one of three objects into
 * place with a particle burst and a collision sound. One second after the third object it stops
 * all particles, and on disable it snaps the objects back at once. Update hides the lock once per
 * enable when the pref reads 1.
 */
using UnityEngine;
using System.Collections;

public class EnvironmentAnimation : MonoBehaviour
{

    public static EnvironmentAnimation GUIAnimation = null;

    public GameObject[] ObjectAnimations;

    public GameObject[] ParticlesSinglePlayer;

    ParticleSystem[] ParticlesAnimation;

    public GameObject LockedSprite;

    /// <summary>
    /// Static, so all instances share it; each OnEnable rearms the one-time lock check.
    /// </summary>
    public static bool RunOnce;

    void OnEnable()
    {

        RunOnce = true;

        if (!PlayerPrefs.HasKey("StadiumUnlocked"))
        {
            LockedSprite.SetActive(true);
        }

        // Started by name so StopCoroutine in OnAnimationEnd can stop it; 0.5 is the gap between
        // steps.
        StartCoroutine("StartEnvironmentAnimation", 0.5f);

    }

    void OnDisable()
    {
        if (!PlayerPrefs.HasKey("StadiumUnlocked"))
        {
            LockedSprite.SetActive(true);
        }

        EndEnvironmentAnimation();
    }

    void Update()
    {
        if (PlayerPrefs.GetInt("StadiumUnlocked") == 1 && RunOnce)
        {
            RunOnce = false;
            LockedSprite.SetActive(false);
        }
    }

    /// <summary>
    /// ObjectAnimations and ParticlesSinglePlayer each need at least three entries, paired by
    /// index. Step i tweens object i over 0.2 s and plays every particle system under group i.
    /// </summary>
    public IEnumerator StartEnvironmentAnimation(float Delay)
    {

        yield return new WaitForSeconds(Delay);

        TweenPosition.Begin(ObjectAnimations[0], 0.2f, new Vector3(-176.6125f, 403.3445f, 0));

        ParticlesAnimation = ParticlesSinglePlayer[0].GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem PS in ParticlesAnimation)
        {
            PS.enableEmission = true;
            PS.Play();
        }

        SoundManager.instance.level_collision.Play();

        yield return new WaitForSeconds(Delay);

        TweenPosition.Begin(ObjectAnimations[1], 0.2f, new Vector3(207.5f, 18.99507f, 0));

        ParticlesAnimation = ParticlesSinglePlayer[1].GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem PS in ParticlesAnimation)
        {
            PS.enableEmission = true;
            PS.Play();
        }

        SoundManager.instance.level_collision.Play();

        yield return new WaitForSeconds(Delay);

        TweenPosition.Begin(ObjectAnimations[2], 0.2f, new Vector3(-176.6125f, -325.5673f, 0));

        ParticlesAnimation = ParticlesSinglePlayer[2].GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem PS in ParticlesAnimation)
        {
            PS.enableEmission = true;
            PS.Play();
        }

        SoundManager.instance.level_collision.Play();

        // Stops emission 1 s after the last step.
        Invoke("StopAnimation", 1f);

    }

    /// <summary>
    /// A zero duration places the objects at once, so the next enable animates them in from these
    /// positions.
    /// </summary>
    public void EndEnvironmentAnimation()
    {

        TweenPosition.Begin(ObjectAnimations[0], 0f, new Vector3(-1091.431f, 403.3445f, 0));

        TweenPosition.Begin(ObjectAnimations[1], 0f, new Vector3(1085.1f, 132.1158f, 0));

        TweenPosition.Begin(ObjectAnimations[2], 0f, new Vector3(-1056.883f, -149.7418f, 0));
    }

    void StopAnimation()
    {

        ParticlesAnimation = ParticlesSinglePlayer[0].GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem PS in ParticlesAnimation)
        {
            PS.enableEmission = false;
            PS.Stop();
        }

        ParticlesAnimation = ParticlesSinglePlayer[1].GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem PS in ParticlesAnimation)
        {
            PS.enableEmission = false;
            PS.Stop();
        }

        ParticlesAnimation = ParticlesSinglePlayer[2].GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem PS in ParticlesAnimation)
        {
            PS.enableEmission = false;
            PS.Stop();
        }
    }

    /// <summary>
    /// Stops the entry coroutine by name, which works only because it was started with a string.
    /// </summary>
    void OnAnimationEnd()
    {
        Debug.Log("animation complete");
        StopCoroutine("StartEnvironmentAnimation");
    }

}
