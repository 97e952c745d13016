/*
 * Holds a single version string constant for the program to read.
 */
using UnityEngine;

public class AMMSettings
{
    public const string VERSION_NUMBER = "1.7";
}
