using System;
using UnityEngine;

public class EmitShineNew : MonoBehaviour
{
    private static EmitShineNew instance;

    public static EmitShineNew Instance
    {
        get
        {
            if (EmitShineNew.instance == null)
            {
                // Falls back to a scene search when nothing is set yet, for example before Start
                // has run.
                EmitShineNew.instance = UnityEngine.Object.FindObjectOfType<EmitShineNew>();
            }
            return EmitShineNew.instance;
        }
        set
        {
			instance = value;
        }
    }

    private void Start()
    {
        EmitShineNew.instance = this;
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
