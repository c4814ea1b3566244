/*
 * Declares two serializable enums, one for random states and one for walk animation kinds.
 */
using UnityEngine;

[System.Serializable]
public enum RandomStateType { norandom, readytorandom, israndom};
[System.Serializable]
public enum WalkAniType { basic, motion, lookaround, size};
