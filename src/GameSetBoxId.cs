/*
 * Holds an integer Id that other components set and read.
 */
using UnityEngine;

public class GameSetBoxId : MonoBehaviour
{
    [Tooltip("Id")]
    public int Id = 0;

}
