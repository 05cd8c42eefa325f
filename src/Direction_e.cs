/*
 * Two horizontal directions, Right and Left, as an enum.
 */
using UnityEngine;

public enum Direction_e{Right, Left}; 
