/*
 * Base test harness. Start stamps the object's instance id, logs a start line, runs initialize and
 * then TestProcedure, and logs "Launched". Because Dotest first waits for the end of the frame,
 * "Launched" is logged before Dotest's own output. Subclasses override doInitialize and Dotest and
 * check results with testValues.
 */
using UnityEngine;
using System.Collections;

public class TestManager : MonoBehaviour {
    [SerializeField]
    protected bool debugVerbose;
    [SerializeField]
    protected bool debugOutcome;
    [SerializeField]
    protected bool debugWithTimestamp;
    [SerializeField]
    protected string TestName;
    [SerializeField]
    protected int id;
    
    protected virtual void Start()
    {
        // Overwrites the serialized id, so a value set in the Inspector has no effect at runtime.
        id = gameObject.GetInstanceID();
        
        Log(TestName + "-----Start");
        initialize();
        TestProcedure();
        Log(TestName + "-----Launched");
    }

    protected virtual void initialize()
    {
        doInitialize();
    }

    protected virtual void doInitialize()
    {
        Log("Default doInitialize");
    }

    protected virtual void TestProcedure()
    {
        StartCoroutine(Dotest());
    }

    protected virtual IEnumerator Dotest()
    {
        yield return new WaitForEndOfFrame();
        Log("Default Dotest");
    }

    protected virtual void Log(string toLog)
    {        
        string log = "TestManager| object: "+gameObject.name+" id: "+id+"-";
        log += toLog;

        if (debugWithTimestamp)
        {
            log += " @:" + Time.time;
        }
        // Nothing is printed unless debugVerbose is on.
        if (debugVerbose)
        {
            Debug.Log(log);
        }

    }

    protected virtual void testValues(string tag, object expected, object actual)
    {
        string result = string.Empty;
        // Equals is called on actual, so a null actual throws. Boxed values compare by type too,
        // so int 3 against float 3f fails.
        if (actual.Equals(expected))
        {
            result = tag+" ok, value:" + actual.ToString();
        }
        else
        {
            result = tag + " ######TEST FAILED!!!, value A:" + actual.ToString() +" value B:"+expected.ToString();
        }
        if(debugOutcome)
        {
            // When verbose, the result goes through Log and gains the prefix and optional
            // timestamp; otherwise it is printed bare.
            if (debugVerbose)
            {
                Log(result);
            }
            else
            {
                Debug.Log(result);
            }
        }

    }
}
