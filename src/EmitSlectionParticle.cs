/*
 * Shows a two-second burst from this object's particle emitter whenever EmitTheParticles is
 * called, reached by other code through the static Instance.
 */
using System;
using UnityEngine;

public class EmitSlectionParticle : MonoBehaviour
{
    private static EmitSlectionParticle instance;

    public static EmitSlectionParticle Instance
    {
        get
        {
            // Calls made before Start find the scene's object once.
            if (EmitSlectionParticle.instance == null)
            {
                EmitSlectionParticle.instance = UnityEngine.Object.FindObjectOfType<EmitSlectionParticle>();
            }
            return EmitSlectionParticle.instance;
        }
        set
        {
			instance = value;
        }
    }

    private void Start()
    {
        EmitSlectionParticle.instance = this;
    }

    public void EmitTheParticles()
    {
        // Both methods fetch the emitter anew, so the ParticleEmitter must sit on this same
        // object.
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
