/*
 * Holds a plain name and integer count pair, with no behavior.
 */
using UnityEngine;

public class ItemTest
{
    public string Name;
    public int Num;
}
