/*
 * Declares both animation-event initializers of ClGlobal with empty bodies, so calling either does
 * nothing.
 */
using UnityEngine;

public static partial class ClGlobal
{
    private static void InitAnimEventCallMethod()
    {
    }

    private static void InitAnimEventSkill()
    {
    }
}
