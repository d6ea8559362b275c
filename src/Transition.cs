/*
 * Serializable transition type string; a null argument becomes empty.
 */
using System;
using UnityEngine;

[Serializable]
public struct Transition
{
    public string type;
    public Transition(string type = "") => this.type = type ?? "";
}
