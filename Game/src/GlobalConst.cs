/*
 * Exposes a static debug flag through a read-only property; the backing field is public and can be
 * changed.
 */
using UnityEngine;

public class GlobalConst
{
    public static bool _isDebug = true;

    public static bool isDebug
    {
        get { return _isDebug; }
    }
}
