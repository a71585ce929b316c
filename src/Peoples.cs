/*
 * Per-person state: skin and costume flags, hat, an index, and a survival mark read by CountDown.
 */
using UnityEngine;

public class Peoples : MonoBehaviour
{
    public bool black;
    public bool white;
    public bool yellow;

    public bool Costum01;
    public bool Costum02;
    public bool Costum03;


    public bool hat;
    public int i;
    public bool survive = false;

}
