/*
 * Lazily builds one shared System.Random and returns that same instance to every later caller.
 */
using System;
using System.Threading;
using UnityEngine;

public static class RandomHelper
{
    private static int seedCounter = new System.Random().Next();
   
    
    private static System.Random rng;
    
    public static System.Random Instance 
    {
        get 
        {
            if(RandomHelper.rng == null) 
            {
                // The seed comes from a counter that starts at a random value and is advanced
                // atomically.
                int seed = Interlocked.Increment(ref RandomHelper.seedCounter);
                RandomHelper.rng = new System.Random(seed);
            }
            
            return RandomHelper.rng;
        }
    }
 
}
