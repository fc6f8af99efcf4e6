/*
 * Turns this object's particle emitter on for two seconds per call, so other code can flash a
 * shine effect through the static Instance without holding a reference.
 */
using System;
using UnityEngine;

public class EmitShineParticles : MonoBehaviour
{
    private static EmitShineParticles instance;

    public static EmitShineParticles Instance
    {
        get
        {
            // Until Start has stored this object, the first one in the scene is looked up once and
            // kept.
            if (EmitShineParticles.instance == null)
            {
                EmitShineParticles.instance = UnityEngine.Object.FindObjectOfType<EmitShineParticles>();
            }
            return EmitShineParticles.instance;
        }
        set
        {
			instance = value;
        }
    }

    private void Start()
    {
        EmitShineParticles.instance = this;
    }

    public void EmitTheParticles()
    {
        base.GetComponent<ParticleEmitter>().emit = true;
        // Particles stop after 2 seconds. A repeat call within that time still
        // stops them at the first deadline.
        base.Invoke("StopEmittingParticles", 2f);
    }

    private void StopEmittingParticles()
    {
        base.GetComponent<ParticleEmitter>().emit = false;
    }
}
