/*
 * Contract for pooled objects: each knows its originating Pool and linked GameObject, and exposes
 * initialize, activate, deactivate and kill steps.
 */
using UnityEngine;

public interface IPoolable {
    Pool birthPool {
        get;
        set;
    }

    GameObject linkedObj {
        get;
        set;
    }

    void initialize();

    void Activate();

    void Deactivate();

    void kill();
}
