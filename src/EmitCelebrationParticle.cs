/*
 * Starts the particle emitter and the audio source together, then stops both two seconds later,
 * and exposes a single instance that other code can use to trigger this.
 */
using System;
using UnityEngine;

public class EmitCelebrationParticle : MonoBehaviour
{
    private static EmitCelebrationParticle instance;

    public static EmitCelebrationParticle Instance
    {
        get
        {
            // The scene is searched only when nothing is cached, so a call made before Start can
            // still find the component.
            if (EmitCelebrationParticle.instance == null)
            {
                EmitCelebrationParticle.instance = UnityEngine.Object.FindObjectOfType<EmitCelebrationParticle>();
            }
            return EmitCelebrationParticle.instance;
        }
        set
        {
			instance = value;
        }
    }

    private void Start()
    {
        EmitCelebrationParticle.instance = this;
    }

    public void EmitTheParticles()
    {
        base.GetComponent<ParticleEmitter>().emit = true;
        base.GetComponent<AudioSource>().Play();
        // Invoke looks the method up by its name string, so renaming StopEmittingParticles means
        // changing this string too.
        base.Invoke("StopEmittingParticles", 2f);
    }

    private void StopEmittingParticles()
    {
        base.GetComponent<AudioSource>().Stop();
        base.GetComponent<ParticleEmitter>().emit = false;
    }
}
