/*
 * Exposes the masterParticleSwitch flag of the last instance to run Awake through a static
 * property, so an instance must exist before the property is read.
 */
using UnityEngine;

    public class ParticleSwitch : MonoBehaviour
    {
        public static bool MasterParticleSwitch
        {
            get
            {
                return instance.masterParticleSwitch;
            }
        }

        public bool masterParticleSwitch;

        //----------------
        // STATIC API
        //----------------

        public static ParticleSwitch instance;

        public void Awake(){
            instance = this;
        }
    }
