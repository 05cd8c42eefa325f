using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// IXTANIX_Randomizer holds a bunch of static methods and classes used to randomize values and a tendency to not repeat the same value consequently.
/// </summary>
public static class IXTANIX_Randomizer
{
    private static Dictionary<Enum, memoryChunk> memory = new Dictionary<Enum, memoryChunk>();
    #region distribution-based randomizers

    /// <summary>
    /// returns a number following a normalized uniform Distribution with slope.
    /// in parameters: is the minimum for the Set,
    /// ax is the maximum for the Set.
    /// </summary>
    public static float RandomRangeLinear(float min, float max, float slope)
    {        
        return RandomFromDistribution.RandomRangeLinear(min, max, slope);
    }

    /// <summary>
    /// returns a number following a normalized normal Distribution with slope.
    /// in parameters: is the minimum for the interval,
    /// ax is the maximum for the interval.
    /// </summary>
    public static float RandomRangeNormalDistribution(float min, float max, ConfidenceLevel_e conf_level)
    {
        return RandomFromDistribution.RandomRangeNormalDistribution(min, max, conf_level);
    }

    /// <summary>
    /// returns a skewed number tending to the right or to the left depending on selected side
    /// </summary>    
    public static float RandomRangeSlope(float min, float max, float skew, Direction_e direction)
    {
        return RandomFromDistribution.RandomRangeSlope(min, max, skew, direction);
    }

    /// <summary>
    /// spawn a number on a left or right exponential function 
    /// </summary>
    /// <param name="min">the starting point</param>
    /// <param name="max">the size of the set</param>
    /// <param name="exponent">2 ist he square height same as base. 1 the tringle shape</param>
    /// <returns></returns>
    public static float RandomRangeExponential(float min, float max, float exponent, Direction_e direction)
    {
        return RandomFromDistribution.RandomRangeExponential(min, max, exponent, direction);      
    }
   
    /// <summary>
    /// execute a random extraction basing on a probability distrubition. <T> is the type contained in the dictionary value
    /// </summary>
    /// <param name="probabilities">a Dictionary/Map containing all value that can be returned, and the probability to have that value</param>    
    public static T RandomChoiceFollowingDistribution<T>(Dictionary<T, float> probabilities)
    {
        Dictionary<T, Vector2> fitnessIntervals = new Dictionary<T, Vector2>(); //will contain the key, and it's percentage that is also the probability of selection, key_extractor given from dictionary
        float acc = 0; //accumulator sum of all values in dictionary, if 100% accumulator equals 1
        foreach (KeyValuePair<T, float> pair in probabilities)
        {
            fitnessIntervals.Add(pair.Key, new Vector2(acc, pair.Value + acc));
            acc += pair.Value;
        }

        float limit = UnityEngine.Random.Range(0, acc);

        foreach (KeyValuePair<T, Vector2> pair in fitnessIntervals)
        {
            if (pair.Value.x < limit)
            {
                if (limit < pair.Value.y)
                {
                    return pair.Key;
                }
            }
        }
        Debug.LogError("IXTANIX_Randomizer.RandomChoiceFollowingDistribution random error, no key selected after randomization! " + limit + " over " + acc);
        var enu = probabilities.Keys.GetEnumerator();
        enu.MoveNext();
        return enu.Current;
    }

    /// <summary>
    /// pick a random term from a list.
    /// </summary>    
    public static T RandomFromList<T>(List<T> source)
    {        
        return source[UnityEngine.Random.Range(0,source.Count)];
    }
    #endregion
    
    #region norepeat randomizer
    /// <summary>
    /// internal class that implements the chunck of memory for the no repeat functionality.
    /// </summary>
    public class memoryChunk
    {
        private List<float> data;
        public int memoryLimit;
        public float noRepeatSensibility;
        /// <summary>
        /// built the memory chuck
        /// </summary>
        /// <param name="sizeLimit">limit of the memory chunck</param>
        /// <param name="tollerance">noRepeatSensibility, the tollerance from recorded value, in which the value will be searched trough, the smaller the stricter</param>
        public memoryChunk(int sizeLimit, float tollerance)
        {
            memoryLimit = sizeLimit;
            data = new List<float>();
            noRepeatSensibility = tollerance;
        }
        /// <summary>
        /// removes a value from the memory, used when the memory is full, and we need to remove the oldest value
        /// </summary>
        public void popOldest()
        {
            data.RemoveAt(0);
        }

        /// <summary>
        /// checks when the memory is full of values
        /// </summary>
        public bool isFull()
        {
            return data.Count >= memoryLimit;
        }
        /// <summary>
        /// checks if a given value is within tollerance limit of memory of past values
        /// </summary>
        public bool hasValue(float toTest)
        {            
            foreach (float val in data)
            {
                if(Mathf.Abs(val-toTest)<= noRepeatSensibility)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// checks if a given value is within tollerance limit of memory of past values and consider a max amount of repetitions allowed
        /// </summary>
        public bool hasReachedMaxRepetitions(float toTest ,int maxRepetitions)
        {
            int counter = 0; //contains number of repetition of a value in memory
            foreach (float val in data)
            {
                if (Mathf.Abs(val - toTest) <= noRepeatSensibility)
                {
                    counter++;
                }
            }
            return counter>maxRepetitions;
        }

        /// <summary>
        /// record a new value on top of the queue
        /// </summary>
        public void remember(float newValue)
        {
            if (isFull())
            {
                popOldest();
            }
            data.Add(newValue);
        }

        /// <summary>
        /// checks if a totest value is in starvation checking the starvationLimit Starting from the last entry. a value is in starvation if is not within noRepeatSensibility tollerance
        /// </summary>
        public bool isStarving(float toTest, int starvationLimit)
        {
            if (data.Count<starvationLimit)
            {
                return false; //memory has not enough data to check value
            }
            for (var i = data.Count-1; i>data.Count-1-starvationLimit;i--)
            {                
                if (Mathf.Abs(data[i] - toTest) <= noRepeatSensibility)
                {
                    return false; //there is the value in memory so it's not starving
                }
            }
            return true;//there is no value, decalre it's starving
        }
    }

    /// <summary>
    /// allocate memory for no repeat extraction method
    /// </summary>
    public static void initializeNoRepeat(Enum id, int memoryLimit, float tollerance)
    {
        if (memory.ContainsKey(id))
        {
            Debug.LogError("IXTANIX_Randomizer.norepeatRandomRange duplicate initializzation on " + id.ToString());
        }
        else
        {
            memory.Add(id, new memoryChunk(memoryLimit, tollerance));
        }
    }

    /// <summary>
    /// deallocate memory for no repeat extraction method
    /// </summary>
    /// <param name="id"></param>
    public static void closeNoRepeat(Enum id)
    {
        if (memory.ContainsKey(id))
        {
            memory.Remove(id);
        }
    }
    //extract a number basing on random extraction and registering in a memory to make sure it won't repeat in a near recurrent repetition
    public static float norepeatRandomRange(numericDistributions distribution ,float min, float max, Enum id,float slope=1,float skew=1, float exponent =1,ConfidenceLevel_e conf_level=ConfidenceLevel_e._999,Direction_e direction=Direction_e.Right,
                                            int maxRepetitionsInMemory = 0,bool noStarve = false, float noStarveValue = 0 , int StarvingLimit = 0, bool integerMode = false)
    {
        if (!memory.ContainsKey(id))
        {
            Debug.LogError("IXTANIX_Randomizer.norepeatRandomRange initializzation missing on " + id.ToString());
            return 0;
        }              
        
        float result = 0;
        int trials = 1000;

        while (true) //executes the loop until a correct number is generated, then it is returned
        {
            switch (distribution)
            {
                case (numericDistributions.exponential):
                    result = RandomRangeExponential(min, max, exponent, direction);
                    break;
                case (numericDistributions.linear):
                    result = RandomRangeLinear(min, max, slope);
                    break;
                case (numericDistributions.normal):
                    result = RandomRangeNormalDistribution(min, max, conf_level);
                    break;
                case (numericDistributions.slope):
                    result = RandomRangeSlope(min, max, skew, direction);
                    break;
                default:
                    break;
            }

            if (integerMode)
            {
                result = Mathf.Round(result);
            }

            if (!memory[id].hasReachedMaxRepetitions(result,maxRepetitionsInMemory))
            {
                if (noStarve && memory[id].isStarving(noStarveValue, StarvingLimit))
                {
                    //provide the normalStarvingValue
                    memory[id].remember(noStarveValue);
                    return noStarveValue;
                }
                else
                {
                    //provide the correct Randomly extctracted value
                    memory[id].remember(result);
                    return result;
                }
            }            
            trials--;
            if (trials <= 0)
            {
                Debug.LogError("IXTANIX_Randomizer.norepeatRandomRange (" + distribution + "," + min + "," + max + "," + id.ToString() + "," + slope + "," + skew + "," + exponent + "," + conf_level + ","+ direction + ") failed after 1000 trials! returning zero!");
                return 0;
            }
        }
    }
    #endregion



}
