/*
 * Empty serializable class; its only member is a parameterless constructor.
 */
using UnityEngine;

[System.Serializable]
public class Behave
{
        public Behave(){}
}
