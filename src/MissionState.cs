/*
 * A mission is either ongoing or completed; OnGoing is the default 0.
 */
using UnityEngine;

public enum MissionState
{
    OnGoing,
    Completed
}
