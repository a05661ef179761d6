/*
 * Names the two Adjust environments: Sandbox is 0 and Production is 1.
 */
using com.adjust.sdk;
using UnityEngine;

namespace com.adjust.sdk
{
    public enum AdjustEnvironment
    {
        Sandbox,
        Production
    }
}
