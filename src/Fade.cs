/*
 * Two-value enum naming a fade direction, in or out.
 */
using System;

[Serializable]
public enum Fade
{
    In,
    Out
}
